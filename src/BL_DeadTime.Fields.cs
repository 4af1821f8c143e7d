using UnityEngine;

public partial class BL_DeadTime
{
    /// <summary>
    /// Seconds the object lives after it wakes; set per prefab in the Inspector.
    /// </summary>
    public float deadTime;
}
