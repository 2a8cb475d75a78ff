// Stand-in for the vibration plug-in: there is no device to shake, so each pattern is logged.
using UnityEngine;

public static class Vibration
{
	public static void Cancel() { Debug.Log("Vibration: Cancel"); }
	public static void Fail() { Debug.Log("Vibration: Fail"); }
	public static void Drag() { Debug.Log("Vibration: Drag"); }
	public static void Striking() { Debug.Log("Vibration: Striking"); }
	public static void Bite() { Debug.Log("Vibration: Bite"); }
	public static void Casting() { Debug.Log("Vibration: Casting"); }
	public static void Success() { Debug.Log("Vibration: Success"); }
}
