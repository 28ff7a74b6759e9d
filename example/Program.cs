// The start: the host's part. It builds the scene in code, sets the inspector fields, then reads
// commands from standard input, one a line, runs them through the engine stand-in's frame loop and
// prints a line of state after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Each frame advances game time by 0.02 s, so a wait of 1 second runs Math.Round(1 / 0.02) =
    /// 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// Run accepts a line made only of these words and holds them all for one frame; any other word
    /// on such a line makes it an unknown command.
    /// </summary>
    public static readonly string[] Bindings = { "NextWeapon", "PreviousWeapon", "Use", "Shoot", "WeaponDagger", "WeaponAxe", "WeaponPistol", "WeaponWand", "WeaponShotgun", "WeaponSSG", "WeaponSMG", "WeaponMinigun", "WeaponDynamite", "WeaponRocketLauncher", "WeaponCrossbow", "WeaponClaymore", "WeaponFlamethrower", "WeaponLaserRifle", "WeaponChainReactor" };

    /// <summary>
    /// Indexed by slot, 0 to 14. Each name goes to the weapon object under WEAPONS and to its icon
    /// under the bar, and State lists the active weapon objects by it.
    /// </summary>
    public static readonly string[] WeaponNames = { "Dagger", "Axe", "Pistol", "Wand", "Shotgun", "SuperShotgun", "SMG", "Minigun", "Dynamite", "RocketLauncher", "Crossbow", "Claymore", "Flamethrower", "Railgun", "Reactor" };

    /// <summary>
    /// ColorName tests icon colours against these exact values, and the same three are handed to
    /// the weapon switch, so a colour the switch sets prints as org, rest or empty.
    /// </summary>
    public static readonly Color Org = new Color(1, 0.8f, 0.2f), Rest = new Color(0.5f, 0.5f, 0.5f), Empty = new Color(1, 0, 0);

    public readonly GameObject[] weapons = new GameObject[15];
    public readonly Image[] icons = new Image[15];
    public readonly SCRIPT_WEAPON_SWITCH weaponSwitch;
    public readonly SCRIPT_WEAPON_CLAYMORE claymore;
    public readonly SCRIPT_MANAGER_UPGRADES upgrades;
    public readonly SCRIPT_MANAGER_SPELLS spells;
    public readonly SCRIPT_MANAGER_ROADMAP roadmap;
    public readonly SCRIPT_BLOOD_MANAGER bloodManager;
    public readonly Animation weaponsAnimation;
    public readonly GameObject bar;
    public readonly Image crosshair;
    public readonly Text ammo;
    public readonly Target enemy, crate, shield, farEnemy;
    /// <summary>
    /// The set command searches these in this order, and the first script with a public field of
    /// the given name receives the value.
    /// </summary>
    private readonly object[] scripts;

    public Scene()
    {
        // GameObject constructors register in Engine's shared list, so the list is emptied first;
        // otherwise a second Scene would also hold the first one's objects.
        Engine.Reset();
        // Each public static field of the player system gets a new default instance of its type,
        // which is 0 or false for these int, float and bool fields, so no value carries over from
        // an earlier scene.
        foreach (var field in typeof(SCRIPT_PLAYER_SYSTEM).GetFields(BindingFlags.Public | BindingFlags.Static))
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        SCRIPT_PLAYER_SYSTEM.health = 100;

        // The camera stays at the origin with identity rotation, looking along +z, which is the
        // frame AddTarget places targets in.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        var player = new GameObject("Player");
        var playerSystem = player.AddComponent<SCRIPT_PLAYER_SYSTEM>();
        upgrades = player.AddComponent<SCRIPT_MANAGER_UPGRADES>();
        spells = player.AddComponent<SCRIPT_MANAGER_SPELLS>();
        roadmap = player.AddComponent<SCRIPT_MANAGER_ROADMAP>();
        var perks = player.AddComponent<SCRIPT_MANAGER_PERKS>();
        bloodManager = player.AddComponent<SCRIPT_BLOOD_MANAGER>();
        // The prototype the blood manager clones. With stick, a clone is parented to what was hit,
        // and State counts the children of the four targets as blood.
        bloodManager.blood = new GameObject("Blood");

        var canvas = new GameObject("Canvas");
        crosshair = Child(canvas, "Crosshair").AddComponent<Image>();
        ammo = Child(canvas, "Ammo").AddComponent<Text>();
        ammo.text = "0";
        bar = Child(canvas, "WeaponBar");

        var weaponsObject = new GameObject("WEAPONS");
        weaponsAnimation = weaponsObject.AddComponent<Animation>();
        // Only slot 0's weapon object starts active, and each icon is parented under the bar.
        for (var slot = 0; slot < 15; slot++)
        {
            weapons[slot] = Child(weaponsObject, WeaponNames[slot]);
            weapons[slot].SetActive(slot == 0);
            // Adding the RectTransform replaces the icon's Transform, so the parent is set after
            // it, on the replacement, which is then the one in the bar's child list.
            var icon = new GameObject(WeaponNames[slot]).AddComponent<RectTransform>();
            icon.parent = bar.transform;
            icon.sizeDelta = new Vector2(70, 70);
            icons[slot] = icon.gameObject.AddComponent<Image>();
            icons[slot].sprite = new Sprite { name = "icon" + slot };
        }

        // Slot 11 is inactive, so the claymore's Awake and OnEnable wait until it is activated,
        // and by then every field below is set. State reads this SpriteRenderer's sprite.
        weapons[11].AddComponent<SpriteRenderer>();
        claymore = weapons[11].AddComponent<SCRIPT_WEAPON_CLAYMORE>();
        // Fourteen attack frames, claymore0 to claymore13.
        claymore.spritesAttack = Sprites("claymore", 14);
        claymore.audioSource = weapons[11].AddComponent<AudioSource>();
        claymore.swing = new[] { new AudioClip { name = "swing" } };
        claymore.hit = new[] { new AudioClip { name = "hit" } };
        claymore.hitEnemy = new[] { new AudioClip { name = "hitEnemy" } };
        claymore.cooldown = new AudioClip[0];
        claymore.frameRate = 0.05f;
        claymore.ammoHUD = ammo;
        // -1 has every bit set, so the raycast tests sphere colliders on every layer.
        claymore.layermask = -1;
        claymore.bloodManager = bloodManager;
        claymore.player = playerSystem;
        claymore.perkManager = perks;
        claymore.roadmapManager = roadmap;
        claymore.upgradesManager = upgrades;
        claymore.spellsManager = spells;

        // The player is active, so the switch's Awake and OnEnable run inside this call, before
        // the fields below are assigned; its Start waits for the first frame.
        weaponSwitch = player.AddComponent<SCRIPT_WEAPON_SWITCH>();
        var w = weaponSwitch;
        (w.dagger, w.axe, w.pistol, w.wand, w.shotgun, w.superShotgun, w.smg, w.minigun) = (weapons[0], weapons[1], weapons[2], weapons[3], weapons[4], weapons[5], weapons[6], weapons[7]);
        (w.dynamite, w.rocketlauncher, w.crossbow, w.claymore, w.flamethrower, w.railgun, w.reactor) = (weapons[8], weapons[9], weapons[10], weapons[11], weapons[12], weapons[13], weapons[14]);
        w.crosshairHUD = crosshair;
        w.crosshair = Sprites("crosshair", 12);
        w.weaponImages = icons;
        w.weaponSprites = Sprites("weaponSprite", 27);
        w.weaponBar = bar;
        w.weaponSwitchSound = new AudioClip { name = "switch" };
        w.audioSource = player.AddComponent<AudioSource>();
        w.roadmapManager = roadmap;
        w.upgradesManager = upgrades;
        w.spellsManager = spells;
        (w.ORG_COLOR, w.REST_COLOR, w.EMPTY_COLOR) = (Org, Rest, Empty);

        // The enemy is straight ahead and the crate and shield are at -30 and 30 degrees, all 1.5
        // units out; the far enemy is at -45 degrees and 3 units. Only the enemy and the crate get
        // a Rigidbody, and those are the two State reports as pushed.
        enemy = AddTarget("Enemy", "Enemy", 0, 1.5f, true);
        crate = AddTarget("Crate", "Untagged", -30, 1.5f, true);
        shield = AddTarget("Shield", "Shield", 30, 1.5f, false);
        farEnemy = AddTarget("FarEnemy", "Enemy", -45, 3, false);
        scripts = new object[] { weaponSwitch, claymore, playerSystem, upgrades, spells, roadmap, bloodManager };
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Setting the parent also refreshes the child's lifecycle, so behaviours on it follow the
        // parent's active state.
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Names run from name0 to name(count-1); for example, Sprites("claymore", 3) gives claymore0,
    /// claymore1 and claymore2.
    /// </summary>
    private static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    // A sphere of radius 0.3 at the given angle and distance from the camera, with a receiver.
    private static Target AddTarget(string name, string tag, float angle, float distance, bool body)
    {
        var target = new GameObject(name) { tag = tag };
        // Turning forward by the angle about y gives (sin angle, 0, cos angle) times the distance,
        // so the shield at 30 degrees and 1.5 units sits near (0.75, 0, 1.3).
        target.transform.position = Quaternion.Euler(0, angle, 0) * Vector3.forward * distance;
        target.AddComponent<SphereCollider>().radius = 0.3f;
        if (body) target.AddComponent<Rigidbody>();
        return target.AddComponent<Target>();
    }

    // One frame with these bindings held.
    public void Frame(params string[] held)
    {
        // An empty list, as wait sends, holds no binding for that frame.
        hardInput.SetHeld(held);
        Engine.Frame(FrameTime);
    }

    // Runs one command; returns what was wrong with it, or null.
    public string Run(string line)
    {
        // An empty or blank line gives no words, so no case matches and words.Any is false: it
        // runs one frame with nothing held and prints the state.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Stays null unless there are exactly two words, so "wait" alone or "wait 1 2" fails the
        // parse below.
        var argument = words.Length == 2 ? words[1] : null;
        switch (words.FirstOrDefault())
        {
            // The invariant culture makes "0.5" parse the same everywhere. 0.5 s runs 25 frames,
            // while 0.01 s gives Math.Round(0.5) = 0 under round-half-to-even and runs none. A
            // failed parse falls through to the binding check and is reported as an unknown
            // command.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (var i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
                return null;
            case "pickup" when int.TryParse(argument, out var slot):
                weaponSwitch.pickupWeapon(slot);
                return null;
            case "find" when words.Length == 1:
                weaponSwitch.findNextWeapon();
                return null;
            case "set" when words.Length == 3:
                // GetField finds public instance and static fields, so "set health 50" reaches the
                // static SCRIPT_PLAYER_SYSTEM.health through the player system; field names are
                // case-sensitive.
                var script = scripts.FirstOrDefault(s => s.GetType().GetField(words[1]) != null);
                var field = script?.GetType().GetField(words[1]);
                if (field == null) return "unknown field: " + words[1];
                try
                {
                    // Convert.ChangeType reads "true" or "false" for bools and invariant numbers
                    // such as "2" or "0.5" for numeric fields; text that fails to parse is
                    // returned as a message.
                    field.SetValue(script, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                    return null;
                }
                catch (FormatException)
                {
                    return "bad value for " + words[1] + ": " + words[2];
                }
        }
        // Every line that no case above accepted ends here; for example, "Shoot NextWeapon" holds
        // both bindings for one frame.
        if (words.Any(word => !Bindings.Contains(word))) return "unknown command: " + line;
        Frame(words);
        return null;
    }

    // One line of state; the sounds and animations are those played since the last line.
    public string State()
    {
        // Sounds from the switch's source come first, then the claymore's, each in the order
        // played.
        var sounds = weaponSwitch.audioSource.played.Concat(claymore.audioSource.played).Select(c => c.name).ToList();
        // Only the active icons under the bar, in child order, each given as name, sprite, width
        // and colour name.
        var visibleIcons = Enumerable.Range(0, bar.transform.childCount).Select(bar.transform.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name + " " + t.GetComponent<Image>().sprite.name + " " + t.GetComponent<RectTransform>().sizeDelta.x + " " + ColorName(t.GetComponent<Image>().color));
        // Invariant formatting keeps numbers culture-independent, and a null sprite prints as an
        // empty name.
        var line = FormattableString.Invariant($"slot {SCRIPT_WEAPON_SWITCH.selectedWeapon} {string.Join(",", weapons.Where(o => o.activeSelf).Select(o => o.name))} | crosshair {crosshair.sprite?.name} {(crosshair.enabled ? "shown" : "hidden")} | bar {(bar.activeSelf ? "shown" : "hidden")} | icons {string.Join(", ", visibleIcons)} | claymore {claymore.GetComponent<SpriteRenderer>().sprite?.name} ammo \"{ammo.text}\" | health {SCRIPT_PLAYER_SYSTEM.health} mana {SCRIPT_PLAYER_SYSTEM.mana} | sounds {string.Join(",", sounds)} | animations {string.Join(",", weaponsAnimation.played)} | blood {new[] { enemy, crate, shield, farEnemy }.Sum(t => t.transform.childCount)} | pushed enemy {enemy.GetComponent<Rigidbody>().velocity} crate {crate.GetComponent<Rigidbody>().velocity}");
        // Clearing here makes the next line show only what was played after this one.
        weaponSwitch.audioSource.played.Clear();
        claymore.audioSource.played.Clear();
        weaponsAnimation.played.Clear();
        return line;
    }

    /// <summary>
    /// Uses exact float equality, so any other colour, including the Image default of white, prints
    /// as white.
    /// </summary>
    private static string ColorName(Color color) => color.Equals(Org) ? "org" : color.Equals(Rest) ? "rest" : color.Equals(Empty) ? "empty" : "white";

    public static void Main()
    {
        var scene = new Scene();
        string line;
        // Prints either Run's error text or the state line, one output line per input line, until
        // input ends.
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(scene.Run(line) ?? scene.State());
    }
}

// A target's receiver: it prints and keeps each message the claymore sends it.
public class Target : MonoBehaviour
{
    /// <summary>
    /// Each message as text, such as "ApplyDamage 25".
    /// </summary>
    public readonly List<string> received = new List<string>();

    /// <summary>
    /// Reached by name through SendMessageUpwards, which passes the damage as the single argument.
    /// </summary>
    public void ApplyDamage(float damage) => Receive("ApplyDamage", damage);

    public void ApplyExplosiveDamage(float damage) => Receive("ApplyExplosiveDamage", damage);

    private void Receive(string message, float damage)
    {
        // Printed at once, so it appears above the state line of the command that caused it.
        received.Add(FormattableString.Invariant($"{message} {damage}"));
        Console.WriteLine(FormattableString.Invariant($"{gameObject.name} received {message} {damage}"));
    }
}
