/*
 * An empty component that is added to the player and handed to the claymore as its perk manager.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_MANAGER_PERKS : MonoBehaviour
{
}
