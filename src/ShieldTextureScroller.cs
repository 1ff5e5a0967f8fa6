/*
 * Scrolls two texture slots on the renderer's material each frame, offsetting both by elapsed time
 * times per-axis speeds, the second twice as far.
 */
using System;
using UnityEngine;

[Serializable] public partial class ShieldTextureScroller : MonoBehaviour
{
    public float scrollX, scrollY;
     public ShieldTextureScroller()
    {
        scrollX = 5;
        scrollY = 5;
    }
    public virtual void Update()
    {
        // At 2 seconds with speed 5, offset is 10.
        float offsetX = Time.time * scrollX;
        float offsetY = Time.time * scrollY;
        renderer.material.SetTextureOffset("_ShieldTexture", new Vector2(offsetX, offsetY));
        renderer.material.SetTextureOffset("_ShieldTex2", new Vector2(offsetX, offsetY) * 2);
    }
    public virtual void Main() {}
}
