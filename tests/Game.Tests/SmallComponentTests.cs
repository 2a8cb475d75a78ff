/*
 * Exercises small scene components one at a time with hand-stepped frames: a look-at camera, a
 * smooth noise source, a spinner, a one-off slow motion, an effect toggle, a typewriter text and
 * the system-information reader. Each test builds its own objects and reads only their transforms,
 * Time.timeScale, text or the log.
 */
using System;
using UnityEngine;
using Xunit;

// The small components that have behaviour of their own.
public class SmallComponentTests : GameTest
{
	[Fact]
	public void SmoothLookAt_turns_the_yaw_towards_the_target_with_pitch_and_roll_pinned()
	{
		GameObject target = new GameObject("Fish");
		target.transform.position = new Vector3(10f, 5f, 0f);
		GameObject camera = new GameObject("MainCamera");
		SmoothLookAt look = camera.AddComponent<SmoothLookAt>();
		look.target = target.transform;
		// CheckLookAt(false) starts following a target that was set after the component woke.
		look.CheckLookAt(false);

		Engine.Frame(0.1f);
		// After one 0.1 s frame the yaw has moved only part way from 0 towards 90.
		float first = camera.transform.eulerAngles.y;
		Assert.InRange(first, 1f, 20f);
		Run(100, 0.1f);
		// After 100 more frames it has settled on yaw 90, since the target lies straight along +x
		// from the origin, with the pinned pitch and no roll.
		Assert.True(camera.transform.rotation == Quaternion.Euler(10.09776f, 90f, 0f));

		// A target set in the scene, before the camera wakes, is followed with no CheckLookAt.
		GameObject second = new GameObject("MainCamera");
		second.SetActive(false);
		second.AddComponent<SmoothLookAt>().target = target.transform;
		second.SetActive(true);
		Run(100, 0.1f);
		Assert.True(second.transform.rotation == Quaternion.Euler(10.09776f, 90f, 0f));
	}

	[Fact]
	public void SmoothRandom_follows_game_time_smoothly()
	{
		// A 10 s frame moves game time on. At a given time the vector is fixed and its components
		// differ, and 0.01 s later it has moved by less than 0.05.
		Engine.Frame(10f);
		Vector3 a = SmoothRandom.GetVector3(1f);
		Assert.Equal(a, SmoothRandom.GetVector3(1f));
		Assert.NotEqual(a.x, a.y);
		Engine.Frame(0.01f);
		Vector3 near = SmoothRandom.GetVector3(1f);
		Assert.NotEqual(a, near);
		Assert.True((near - a).magnitude < 0.05f);
	}

	[Fact]
	public void RotationController_turns_by_its_speeds_in_scaled_time()
	{
		GameObject go = new GameObject("Lure");
		go.AddComponent<RotationController>();
		Engine.Frame(0.5f);
		// One 0.5 s frame from no rotation gives 10, 20 and 40 degrees. With timeScale 0 the next
		// frame adds nothing.
		Assert.True(go.transform.rotation == Quaternion.Euler(10f, 20f, 40f));
		Time.timeScale = 0f;
		Engine.Frame(0.5f);
		Assert.True(go.transform.rotation == Quaternion.Euler(10f, 20f, 40f));
	}

	[Fact]
	public void TimeScale_slows_time_to_five_percent_once_after_0_9_seconds()
	{
		new GameObject("Slow").AddComponent<TimeScale>();
		// Two 0.4 s frames reach 0.8 s and change nothing; the third passes 0.9 s and sets 0.05.
		// After a reset to 1, three more frames leave it at 1, so the slowdown happens only once.
		Run(2, 0.4f);
		Assert.Equal(1f, Time.timeScale);
		Engine.Frame(0.4f);
		Assert.Equal(0.05f, Time.timeScale);
		Time.timeScale = 1f;
		Run(3, 0.4f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SuccessEffect_shows_its_effect()
	{
		SuccessEffect success = new GameObject("Result").AddComponent<SuccessEffect>();
		success.Effect = new GameObject("SuccessMotion");
		success.Effect.SetActive(false);
		success.OnSuccessEffect();
		Assert.True(success.Effect.activeSelf);
	}

	[Fact]
	public void TextDisplay_types_one_character_per_interval_then_starts_over()
	{
		GameObject go = new GameObject("Talk");
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = "old";
		// The constructor clears the text at once. Trace: 0.05 s shows nothing and 0.11 s shows a.
		// A long 0.5 s step still adds only b, and the next interval gives abc. The one after that
		// empties the text, and the next starts again with a.
		TextDisplay display = new TextDisplay(go, "abc", 0.1f);
		Assert.Equal("", mesh.text);
		string seen = "";
		foreach (float dt in new[] { 0.05f, 0.06f, 0.5f, 0.11f, 0.11f, 0.11f })
		{
			display.OnUpdate(dt);
			seen += "[" + mesh.text + "]";
		}
		Assert.Equal("[][a][ab][abc][][a]", seen);
	}

	[Fact]
	public void SystemInformation_reads_the_language_and_leaves_an_unlisted_platform_neither_pc_nor_mobile()
	{
		// The language is read from this variable; the finally block clears it for the other
		// tests.
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "Korean");
		try
		{
			SystemInfomation info = new SystemInfomation();
			Assert.Equal("Korean", info.m_szLanguage);
			// An unlisted platform is 0, which counts as neither PC nor mobile.
			Assert.Equal(0, info.m_bPlatform);
			Assert.False(info.IsPcFlatform());
			Assert.False(info.IsMobileDevice());
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
		}
	}

	[Fact]
	public void Test_logs_a_date_that_parses_back_to_the_same_day()
	{
		new GameObject("Test").AddComponent<Test>();
		// The component logs two lines, the second being today's day of the month.
		Assert.Equal(2, Logs.Count);
		Assert.Equal(DateTime.Now.Day.ToString(), Logs[1]);
	}
}
