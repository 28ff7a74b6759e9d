using System;
using UnityEngine;

[Serializable]
public class SCRIPT_MANAGER_SPELLS : MonoBehaviour
{
    public bool spellsOpened;

    // True while the spells menu is open.
    public virtual bool getSpellsOpened()
    {
        return spellsOpened;
    }
}
