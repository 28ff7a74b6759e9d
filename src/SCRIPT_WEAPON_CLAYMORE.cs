/*
 * Drives a first-person melee weapon. Each frame, Update checks input and whether any pause or
 * menu state blocks it, then starts MainFunction. That coroutine steps through the attack sprites
 * and calls HorizontalSlash once per swing. HorizontalSlash fans rays across the camera's view and
 * hands each one to Shooting, which works out damage from strength and the axe upgrade level,
 * messages hit objects, plays sounds, applies knockback and spawns blood. The canShoot and
 * isAttacking flags are shared by all of these: MainFunction clears canShoot for the whole swing,
 * and OnEnable clears it until EnableTheGun restores it after a delay.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SCRIPT_WEAPON_CLAYMORE : MonoBehaviour
{
    public virtual void Awake()
    {
        canShoot = true;
    }

    public virtual void Update()
    {
        // Upgrade level 1 raises the reach from the constructor's 2 to 4, and this is reapplied
        // every frame.
        if (upgradesManager.getAxeUpgrade() == 1)
        {
            MaxDistance = 4;
        }

        // The ammo counter is blanked every frame while this weapon is active.
        ammoHUD.text = string.Empty;

        // Because MainFunction clears canShoot as its first step, holding the key does not start a
        // second swing on the next frame.
        if (hardInput.GetKey("Shoot") && canShoot && SCRIPT_PLAYER_SYSTEM.waitTimer <= 0 && !SCRIPT_PLAYER_SYSTEM.paused && !spellsManager.getSpellsOpened() && !SCRIPT_PLAYER_SYSTEM.statsOpened && !roadmapManager.getRoadmapOpened() && !upgradesManager.getUpgradesOpened())
        {
            StartCoroutine(MainFunction());
            // Also schedules a repeating call by name every frameRate + 0.3 seconds, starting at
            // once; MainFunction's last step cancels it.
            InvokeRepeating("MainFunction", 0, frameRate + .3f);
        }

        if (!isAttacking)
        {
            // Sprite 0 is the idle frame, shown whenever no swing is running.
            GetComponent<SpriteRenderer>().sprite = spritesAttack[0];
        }
    }

    /// <summary>
    /// Uses spritesAttack indices 1 to 13, so the array needs at least 14 entries. The swing lasts
    /// 21 × frameRate: eleven single waits plus one tenfold wait, so frameRate 0.05 gives 1.05
    /// seconds.
    /// </summary>
    public virtual IEnumerator MainFunction()
    {
        isAttacking = true;
        canShoot = false;

        // Pitch follows the time scale, so slowed time lowers the swing sound, with ±10% random
        // variation.
        audioSource.pitch = Time.timeScale * UnityEngine.Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(swing[UnityEngine.Random.Range(0, swing.Length)]);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[1];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[2];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[3];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[4];

        // Damage is dealt once per swing, when sprite 4 is shown.
        HorizontalSlash();

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[5];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[6];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[7];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[8];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[9];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[10];

        yield return new WaitForSeconds(frameRate * 10);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[11];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[12];

        yield return new WaitForSeconds(frameRate);

        GetComponent<SpriteRenderer>().sprite = spritesAttack[13];

        isAttacking = false;
        canShoot = true;
        CancelInvoke("MainFunction");
    }

    public virtual void HorizontalSlash()
    {
        var dir = Camera.main.transform.forward;

        // Angles run -50, -44, … 46, which gives 17 rays rotated about the world Y axis. Several
        // rays can strike one enemy, so a single swing may damage it more than once.
        for (var angle = -50; angle < 50; angle += 6)
        {
            // Raycast treats targetPos only as a direction, so its length does not limit the cast;
            // reach is checked afterwards against Distance.
            var targetPos = (UnityEngine.Quaternion.Euler(0, angle, 0) * dir).normalized * MaxDistance;
            Shooting(targetPos);
        }
    }

    public virtual bool Shooting(Vector3 targetPos)
    {
        var attackHostile = false;

        float damage;

        // Example: strength 4 gives 2, so upgrade 2 gives a base of 4, and 9 when consecutiveHits
        // is 3.
        var strengthIncrement = SCRIPT_PLAYER_SYSTEM.strength * .5f;

        if (upgradesManager.getAxeUpgrade() == 2)
        {
            damage = 2 + strengthIncrement;
        }
        else
        {
            damage = 1 + strengthIncrement;
        }

        // This class only reads consecutiveHits.
        if (consecutiveHits == 3)
        {
            damage = damage + 5;
        }

        var t = Camera.main.transform;

        // The bool result is ignored. On a miss, hitInfo keeps its default of distance 0 and a
        // null collider, so it is the null check below that rejects misses.
        Physics.Raycast(t.position, targetPos, out var hitInfo, 1000, layermask);

        Distance = hitInfo.distance;

        if (Distance < MaxDistance && hitInfo.collider != null)
        {
            if (hitInfo.collider.tag.Contains("Enemy"))
            {
                audioSource.PlayOneShot(hitEnemy[UnityEngine.Random.Range(0, hitEnemy.Length)]);

                if (upgradesManager.getAxeUpgrade() == 0)
                {
                    hitInfo.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                }

                if (upgradesManager.getAxeUpgrade() == 1)
                {
                    hitInfo.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                    // Heals on every enemy ray that hits, so a wide hit heals several times.
                    var healthIncrement = 0.5f + SCRIPT_PLAYER_SYSTEM.vitality / 10;
                    SCRIPT_PLAYER_SYSTEM.health += healthIncrement;
                }

                if (upgradesManager.getAxeUpgrade() == 2)
                {
                    // With upgrade 2 the base is 2 + strengthIncrement; damage above it carries the
                    // three-hit bonus of 5, and that hit explodes.
                    if (damage > 2 + strengthIncrement)
                    {
                        hitInfo.collider.SendMessageUpwards("ApplyExplosiveDamage", damage, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                        hitInfo.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);

                    SCRIPT_PLAYER_SYSTEM.mana += 0.5f + SCRIPT_PLAYER_SYSTEM.wisdom / 10;
                }

                attackHostile = true;
            }
            else if (hitInfo.collider.tag != "Shield")
            {
                hitInfo.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                audioSource.PlayOneShot(hit[UnityEngine.Random.Range(0, hit.Length)]);
            }

            if (hitInfo.rigidbody != null)
            {
                // toPlayer points from the target back to the player, so the negated force pushes
                // the target away from the player.
                var toPlayer = transform.position - hitInfo.transform.position;
                hitInfo.rigidbody.AddForce(toPlayer.normalized * -knockbackForce);
            }

            // Blood is spawned for any collider within reach, enemy or not.
            bloodManager.InstantiateBloodRaycast(hitInfo, true);
        }

        return attackHostile;
    }

    public virtual void OnEnable()
    {
        // Resets the attack state each time the weapon is drawn, and blocks attacks until
        // EnableTheGun finishes.
        isAttacking = false;
        SCRIPT_PLAYER_SYSTEM.shakeTime = false;
        canShoot = false;

        GameObject.Find("WEAPONS").GetComponent<Animation>().Play("drawWeapon");

        StartCoroutine(EnableTheGun());
    }

    // Add a delay before enabling the gun to re-shoot
    public virtual IEnumerator EnableTheGun()
    {
        // The total lockout is 10 × frameRate + 0.25 seconds.
        yield return new WaitForSeconds(frameRate * 10);

        yield return new WaitForSeconds(0.25f);

        canShoot = true;
    }

    /// <summary>
    /// Defaults for a new instance; values serialized in the inspector replace them.
    /// </summary>
    public SCRIPT_WEAPON_CLAYMORE()
    {
        MaxDistance = 2;
        spreadFactor = 0.02f;
        recoilFactor = 0.01f;
        knockbackForce = 300;
    }

    /// <summary>
    /// Holds the hit distance of the most recent ray and is overwritten by each ray.
    /// </summary>
    public float Distance;
    public float MaxDistance;

    [Header("Particles")]
    public SCRIPT_BLOOD_MANAGER bloodManager;

    [Header("Sprites")]
    public float frameRate;

    public Sprite[] spritesAttack;

    [Header("Audio")]
    public AudioSource audioSource;

    public AudioClip[] swing;

    public AudioClip[] hit;

    public AudioClip[] hitEnemy;

    public AudioClip[] cooldown;

    [Header("HUD")]
    public Text ammoHUD;

    [Header("Gun Properties")]
    public int consecutiveHits;

    public int hitsInARow;

    public bool canShoot;

    public LayerMask layermask;

    public float spreadFactor;

    public float recoilFactor;

    public int knockbackForce;

    private bool isAttacking;

    public SCRIPT_PLAYER_SYSTEM player;

    public SCRIPT_MANAGER_PERKS perkManager;

    public SCRIPT_MANAGER_ROADMAP roadmapManager;

    public SCRIPT_MANAGER_UPGRADES upgradesManager;

    public SCRIPT_MANAGER_SPELLS spellsManager;
}
