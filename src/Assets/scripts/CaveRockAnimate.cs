/*
 * Makes the rock pulse gently by changing its x and z scale around the starting scale, following a
 * sine of time.
 */
using System;
using UnityEngine;

[Serializable]
public class CaveRockAnimate : MonoBehaviour
{
    public float size_variation;

    private Vector3 orignal_skale;

    public CaveRockAnimate()
    {
        size_variation = 0.03f;
    }

    public virtual void Start()
    {
        orignal_skale = transform.localScale;
    }

    public virtual void Update()
    {
        // The y scale is left unchanged; x and z vary by ±size_variation, so a resting x of 1
        // swings between 0.97 and 1.03.
        transform.localScale = orignal_skale + new Vector3(size_variation * Mathf.Sin(Time.time), 0, size_variation * Mathf.Sin(Time.time));
    }

    public virtual void Main()
    {
    }
}
