/*
 * Holds a string, a float, a Guid and a Vector3 as auto-properties, with no behavior of its own.
 */
using System;
using UnityEngine;

/// <summary>
/// For JsonUtility Test
/// </summary>
public class SampleObject
{
    public string StringProperty { get; set; }
    public float FloatProperty { get; set; }
    public Guid GuidProperty { get; set; }
    public Vector3 VectorProperty { get; set; }
}
