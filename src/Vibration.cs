using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : Vibration
*	함수설명 : 진동 (the game's moments: casting, bite, drag, striking, success, fail); each shakes the
*	           phone once while the player's vibration setting (m_flagVibration) is on
*********************************************************************************************************
*/
public static class Vibration
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	// The engine's shake is one short pulse that ends by itself, so nothing is left to stop.
	public static void Cancel()
	{
	}

	public static void Fail() { Shake(); }
	public static void Drag() { Shake(); }
	public static void Striking() { Shake(); }
	public static void Bite() { Shake(); }
	public static void Casting() { Shake(); }
	public static void Success() { Shake(); }

	private static void Shake()
	{
		if (SingleTon.MyChar.m_flagVibration)
			Handheld.Vibrate();
	}
}
