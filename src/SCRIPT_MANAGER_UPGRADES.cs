/*
 * Keeps one upgrade level per weapon and an open flag for the upgrades menu as public fields, and
 * each virtual getter returns its field unchanged. Nothing here writes a field, so values come
 * from outside: in the example, "set axeUpgrade 1" makes getAxeUpgrade return 1. Because the
 * getters are virtual, a subclass can override any of them.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_MANAGER_UPGRADES : MonoBehaviour
{
    // The upgrade level of each weapon: 0 none, 1 or 2 for the two upgrade paths.
    public int axeUpgrade;

    public int staffUpgrade;

    public int pistolUpgrade;

    public int shotgunUpgrade;

    public int superShotgunUpgrade;

    public int smgUpgrade;

    public int minigunUpgrade;

    public int rocketLauncherUpgrade;

    public int dynamiteUpgrade;

    public int crossbowUpgrade;

    public int flamerUpgrade;

    public int laserUpgrade;

    /// <summary>
    /// Has no setter here; only direct writes to the field change what getUpgradesOpened reports.
    /// </summary>
    public bool upgradesOpened;

    public virtual int getAxeUpgrade()
    {
        return axeUpgrade;
    }

    public virtual int getStaffUpgrade()
    {
        return staffUpgrade;
    }

    public virtual int getPistolUpgrade()
    {
        return pistolUpgrade;
    }

    public virtual int getShotgunUpgrade()
    {
        return shotgunUpgrade;
    }

    public virtual int getSuperShotgunUpgrade()
    {
        return superShotgunUpgrade;
    }

    public virtual int getSmgUpgrade()
    {
        return smgUpgrade;
    }

    public virtual int getMinigunUpgrade()
    {
        return minigunUpgrade;
    }

    public virtual int getRocketLauncherUpgrade()
    {
        return rocketLauncherUpgrade;
    }

    public virtual int getDynamiteUpgrade()
    {
        return dynamiteUpgrade;
    }

    public virtual int getCrossbowUpgrade()
    {
        return crossbowUpgrade;
    }

    public virtual int getFlamerUpgrade()
    {
        return flamerUpgrade;
    }

    public virtual int getLaserUpgrade()
    {
        return laserUpgrade;
    }

    // True while the upgrades menu is open.
    public virtual bool getUpgradesOpened()
    {
        return upgradesOpened;
    }
}
