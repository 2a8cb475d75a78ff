/*
 * Checks the treasure book screen end to end. It seeds treasure slot 2 on the player (count 3,
 * first-get set) and calls SaveTreasure, then loads the book scene with a reuse grid built by
 * Grid. Next it checks each cell's count label, treasure and new mark. Finally it clicks one cell,
 * checks the player's flags and the stored prefs, and taps back to the lobby scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The treasure book (TreasureBookMain, TreasureBookUI, TreasureBookCell) loaded as the host loads it.
public class TreasureBookTests : GameTest
{
	// The scene's reuse grid and its cell prefab.
	static void Grid()
	{
		GameObject prefab = new GameObject("TreasureCell");
		// Inactive, so the template's own TreasureBookCell does not run Awake or Start.
		prefab.SetActive(false);
		TreasureBookCell cell = prefab.AddComponent<TreasureBookCell>();
		cell.m_pUILabelCount = SceneWith.Child<UILabel>(prefab, "Count");
		cell.m_pTreasure = SceneWith.Child<UITexture>(prefab, "Treasure").gameObject;
		cell.m_pNewMark = SceneWith.Child<UISprite>(prefab, "New").gameObject;
		// Widgets.Add creates Scroll and Grid under UI Root, each with the shared NGUI parts,
		// before the prefab is attached.
		Widgets.Add("Scroll/Grid").AddComponent<UIReuseGrid>().m_pCellPrefab = prefab;
	}

	[Fact]
	public void Book_shows_counts_and_new_marks_a_tap_clears_the_mark_and_back_returns()
	{
		MyObject me = SingleTon.MyChar;
		me.m_wTreasureCount[2] = 3;
		me.m_wTreasureFirstGet[2] = true;
		me.SaveTreasure(2);
		SceneWith.Load("Treasure_Book", Grid, new string[0]);

		Assert.Equal(4, Object.FindObjectOfType<UIReuseGrid>().ItemCount);
		TreasureBookCell reel = GameObject.Find("6003").GetComponent<TreasureBookCell>();
		TreasureBookCell hook = GameObject.Find("6001").GetComponent<TreasureBookCell>();
		// The cell named 6003 shows the seeded count of 3, while the unseeded 6001 shows 0 and
		// hides its treasure and new mark.
		Assert.Equal("3/5", reel.m_pUILabelCount.text);
		Assert.True(reel.m_pTreasure.activeSelf);
		Assert.True(reel.m_pNewMark.activeSelf);
		Assert.Equal("0/5", hook.m_pUILabelCount.text);
		Assert.False(hook.m_pTreasure.activeSelf);
		Assert.False(hook.m_pNewMark.activeSelf);
		Assert.True(me.m_flagTreasureNew);

		// A click clears the mark and the player's new flag, and the prefs then hold first-get 0
		// while the count stays 3.
		UICamera.Notify(reel.gameObject, "OnClick", null);
		Assert.False(reel.m_pNewMark.activeSelf);
		Assert.False(me.m_flagTreasureNew);
		Assert.Equal(0, PlayerPrefs.GetInt("MyChar_TreasureFirstGet_2"));
		Assert.Equal(3, PlayerPrefs.GetInt("MyChar_TreasureCount_2"));

		// The back target is set before the tap, and one engine frame runs before the active scene
		// is checked.
		me.m_szBackSceneName = "Lobby";
		Program.Tap("back_btn");
		Engine.Frame(Program.FrameStep);
		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
	}
}
