/*
 * Loads scenes through engine frames and checks when the active scene turns to Logo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The boot scene hands over to "Logo".
public class BootTests : GameTest
{
	/// <summary>
	/// Four 0.25 s frames (1 s) keep Title, the fifth shows Logo, and ten more add no second Logo
	/// load; the handler comes off the static sceneLoaded event in finally even when an assert
	/// fails.
	/// </summary>
	[Fact]
	public void Title_loads_Logo_after_one_second_once()
	{
		int logoLoads = 0;
		System.Action<Scene, LoadSceneMode> count = (s, m) => { if (s.name == "Logo") logoLoads++; };
		SceneManager.sceneLoaded += count;
		try
		{
			SceneManager.LoadScene("Title");
			Engine.Frame(0.25f);
			Assert.NotNull(Object.FindObjectOfType<TitleLogo>());

			Run(3, 0.25f);
			Assert.Equal("Title", SceneManager.GetActiveScene().name);

			Engine.Frame(0.25f);
			Assert.Equal("Logo", SceneManager.GetActiveScene().name);
			Run(10, 0.25f);
			Assert.Equal(1, logoLoads);
		}
		finally
		{
			SceneManager.sceneLoaded -= count;
		}
	}

	[Fact]
	public void Splash_next_scene_is_Logo()
	{
		// The load takes effect only on the next frame.
		new GameObject("Splash").AddComponent<SplashUI>().NextScene();
		Assert.Equal("", SceneManager.GetActiveScene().name);
		Engine.Frame(0.1f);
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
	}
}
