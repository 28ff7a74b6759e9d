using System;
using UnityEngine;

[Serializable]
public class SCRIPT_BLOOD_MANAGER : MonoBehaviour
{
    [Header("Particles")]
    public GameObject blood;

    // Spawns blood where the ray landed. With stick, the blood is parented to what was hit, so it
    // follows that object.
    public virtual void InstantiateBloodRaycast(RaycastHit hit, bool stick)
    {
        var newBlood = (GameObject)Instantiate(blood, hit.point, Quaternion.identity);

        if (stick)
        {
            newBlood.transform.parent = hit.transform;
        }
    }
}
