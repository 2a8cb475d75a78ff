using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Logo start-up, with the Logo scene's widgets and its two tween-finished events.
public class LogoTests : GameTest
{
	LogoUI m_ui;

	void LoadLogo() { m_ui = SceneWith.Logo(); }

	bool Active(string name) { return m_ui.GetUIGameObject(name).activeInHierarchy; }

	[Fact]
	public void Start_up_plays_movie_and_logo_then_goes_offline_to_Fishing()
	{
		LoadLogo();
		Run(1, Program.FrameStep);
		Assert.True(Active("company_logo"));
		Run(45, Program.FrameStep);
		Assert.False(Active("company_logo"));
		Assert.True(Active("logo"));
		Assert.False(Active("Agreed_title_label"));
		Assert.Equal(1, PlayerPrefs.GetInt("agreed", 0));
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);

		Run(30 * 8, Program.FrameStep);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		// The Fishing scene's widgets are not here; the Logo scene ran clean up to its change.
		int next = Logs.IndexOf("Next Scene:Fishing");
		Assert.DoesNotContain(Logs.GetRange(0, next), l => l.Contains("Exception"));
	}

	[Fact]
	public void Korean_agreement_shows_both_texts_until_agreed_then_the_logo()
	{
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "Korean");
		try
		{
			LoadLogo();
			Run(45, Program.FrameStep);
			Assert.True(Active("Agreed_Page"));
			Assert.False(Active("logo"));
			UILabel title = m_ui.GetUIGameObject("Agreed_title_label").GetComponent<UILabel>();
			UILabel text = m_ui.GetUIGameObject("Agreed_discription_label").GetComponent<UILabel>();
			Assert.Equal("개인정보 수집 및 이용 안내", title.text);
			Assert.StartsWith("1. 수집하는 개인정보 항목", text.text);

			Program.Tap("Agreed_button_ok");
			Assert.Equal("이용약관", title.text);
			Assert.StartsWith("제1조 (목적)", text.text);
			Assert.Equal(0, PlayerPrefs.GetInt("agreed", 0));

			Program.Tap("Agreed_button_ok");
			Assert.Equal(1, PlayerPrefs.GetInt("agreed", 0));
			Assert.False(Active("Agreed_Page"));
			Assert.True(Active("logo"));

			// Agreed once: the next start goes from the movie straight to the logo.
			LoadLogo();
			Run(45, Program.FrameStep);
			Assert.False(Active("Agreed_Page"));
			Assert.True(Active("logo"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
		}
	}

	[Fact]
	public void Login_answer_goes_on_once_and_a_later_start_stores_the_new_version()
	{
		LoadLogo();
		Run(100, Program.FrameStep);
		// The logo effect is done; the platform answers a login (nobody signs in here).
		Singleton<FHPlatform>.Instance.Login();
		Run(1, Program.FrameStep);
		Assert.Equal(1, SecurityPlayerPrefs.GetInt("FirstGameStart", 0));
		Assert.False(Singleton<FHPlatform>.Instance.isNowLogin);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.Equal(0, PlayerPrefs.GetInt("MyChar_NowVer_0", 0));

		LoadLogo();
		Run(100, Program.FrameStep);
		Singleton<FHPlatform>.Instance.Login();
		Run(1, Program.FrameStep);
		Assert.Equal("Fishing", SceneManager.GetActiveScene().name);
		Assert.Equal(SingleTon.MyChar.m_CurrentVer[0], PlayerPrefs.GetInt("MyChar_NowVer_0", 0));
	}
}
