/*
 * At startup, formats the current time as a string, parses it back, and logs both.
 */
using System;
using UnityEngine;

public class Test : MonoBehaviour {
    private void Awake()
    {
        var s = DateTime.Now.ToString();
        Debug.Log(s);
        var d = DateTime.Parse(s);
        Debug.Log(d.Day);
    }

    private void OnDisable()
    {
    }
}
