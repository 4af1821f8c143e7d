/*
 * Destroys its own GameObject deadTime seconds after Awake runs.
 */
using System;
using UnityEngine;

[Serializable]
public partial class BL_DeadTime : MonoBehaviour
{
    public virtual void Awake()
    {
        UnityEngine.Object.Destroy(this.gameObject, this.deadTime);
    }

    public virtual void Main()
    {
    }
}
