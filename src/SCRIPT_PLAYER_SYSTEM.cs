using System;
using UnityEngine;

[Serializable]
public class SCRIPT_PLAYER_SYSTEM : MonoBehaviour
{
    // While above 0, the player can not attack.
    public static float waitTimer;

    public static bool paused;

    public static bool statsOpened;

    public static bool entering;

    public static bool shakeTime;

    // The stats that scale damage, healing and mana.
    public static int strength;

    public static int vitality;

    public static int wisdom;

    public static float health;

    public static float mana;

    // One flag per weapon that must be picked up: 1 once owned, else 0.
    public static int gotPistol;

    public static int gotWand;

    public static int gotShotgun;

    public static int gotSuperShotgun;

    public static int gotSMG;

    public static int gotMinigun;

    public static int gotDynamite;

    public static int gotRocketLauncher;

    public static int gotCrossbow;

    public static int gotFlamethrower;

    public static int gotRailgun;

    public static int gotChainReactor;

    // The shotgun and the super shotgun share one pool, and so do the SMG and the minigun.
    public static int pistolAmmo;

    public static int shotgunAmmo;

    public static int smgAmmo;

    public static int dynamiteAmmo;

    public static int rocketlauncherAmmo;

    public static int crossbowAmmo;

    public static int railgunAmmo;

    public static int chainReactorAmmo;

    public static float fuelAmmo;
}
