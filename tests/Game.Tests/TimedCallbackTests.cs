/*
 * Checks the one-shot callbacks of NGuiMain and TimeCallBackObject, recording each call's value
 * and object in m_calls. Time is stepped by hand, so the tests pin the exact frame a callback
 * fires and when its object is gone.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// NGuiMain's start callback and the timed callbacks of GlobalData.CreateTimeSchedule.
public class TimedCallbackTests : GameTest
{
	readonly List<(int, Object)> m_calls = new List<(int, Object)>();

	void OnCallBack(int nValue, Object pObject) { m_calls.Add((nValue, pObject)); }

	[Fact]
	public void NGuiMain_calls_back_once_on_its_first_update_then_disables_itself()
	{
		GameObject root = new GameObject("UI Root");
		NGuiMain main = root.AddComponent<NGuiMain>();
		// Nothing is called at setup. The first update calls once with the root object, then the
		// component disables itself so later frames add nothing.
		main.SetUpCallBack(1, OnCallBack);
		Assert.Empty(m_calls);

		Run(3, 0.1f);
		Assert.Equal(new[] { (1, (Object)root) }, m_calls);
		Assert.False(main.enabled);
	}

	// As GlobalData.CreateTimeSchedule makes it.
	static GameObject Schedule(int nValue, Object pObject, OnCallBack pCallBack, float fTime)
	{
		GameObject go = new GameObject("TimeScheduleDelegate");
		go.AddComponent<TimeCallBackObject>().SetUp(nValue, pObject, pCallBack, fTime);
		return go;
	}

	[Fact]
	public void Schedule_calls_back_once_after_its_delay_then_removes_its_object()
	{
		GameObject target = new GameObject("Fish");
		GameObject go = Schedule(7, target, OnCallBack, 1f);

		// Four 0.25 s frames make exactly 1 s and do not fire; the fifth does.
		Run(4, 0.25f);
		Assert.Empty(m_calls);

		Engine.Frame(0.25f);
		Assert.Equal(new[] { (7, (Object)target) }, m_calls);
		// The object still exists in the frame of the call and is gone within the next three
		// frames.
		Assert.True(go != null);

		Run(3, 0.25f);
		Assert.Single(m_calls);
		Assert.True(go == null);
	}

	[Fact]
	public void Schedule_counts_scaled_time()
	{
		Schedule(1, null, OnCallBack, 1f);
		// At timeScale 0.05, 19 s of frames count as 0.95 s and 21 s as 1.05 s, so the call comes
		// only during the last two frames.
		Time.timeScale = 0.05f;
		Run(19, 1f);
		Assert.Empty(m_calls);
		Run(2, 1f);
		Assert.Single(m_calls);
	}
}
