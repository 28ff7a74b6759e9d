using System;
using UnityEngine;

[Serializable]
public class SCRIPT_MANAGER_ROADMAP : MonoBehaviour
{
    public bool roadmapOpened;

    // True while the roadmap is open.
    public virtual bool getRoadmapOpened()
    {
        return roadmapOpened;
    }
}
