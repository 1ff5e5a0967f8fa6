/*
 * Spins the object about its local up axis at rotationspeed degrees per second, scaled by frame
 * time.
 */
using System;
using UnityEngine;

[Serializable] public partial class rotate : MonoBehaviour
{
    public float rotationspeed;
     public rotate() => rotationspeed = 30;
    public virtual void Update() => transform.Rotate(Vector3.up * Time.deltaTime * rotationspeed);
    public virtual void Main() {}
}
