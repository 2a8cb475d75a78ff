/*
 * Tests RewardVideoTimes, the counter behind a map slot's ad button. In one-shot mode a click
 * raises onClick, each OnReward counts one watched video, and reaching the total invokes onReward
 * once and hides the button; the count is kept in PlayerPrefs under "RewardVideo-" plus the id. In
 * loop mode the clicks themselves count, and the counter starts over after each reward.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The map slot ad counter: RewardVideoTimes, as a map slot's prefab holds it and MapSelectUI wires it.
public class RewardVideoTimesTests : GameTest
{
	// Fields are set before Awake, as the prefab's values are.
	static RewardVideoTimes Counter(bool loop, string id, int total)
	{
		GameObject go = new GameObject("RewardVideoTimes");
		go.SetActive(false);
		RewardVideoTimes counter = go.AddComponent<RewardVideoTimes>();
		GameObject button = new GameObject("AdButton");
		button.transform.SetParent(go.transform, false);
		counter.adButton = button.AddComponent<Button>();
		counter.isLoopReward = loop;
		counter.id = id;
		counter.totalTime = total;
		// Activating last wakes the counter with these values, and that is when a saved count for
		// its id is read, as the last assert of the first test shows.
		go.SetActive(true);
		return counter;
	}

	[Fact]
	public void Map_unlocks_after_the_set_number_of_videos_and_the_count_is_saved()
	{
		// Starts with an empty id and a zero total; SetInfo then gives the id and two videos after
		// waking.
		RewardVideoTimes counter = Counter(false, "", 0);
		Assert.True(counter.adButton.gameObject.activeSelf);
		counter.SetInfo("Map_3", 2);
		int rewards = 0;
		string text = null;
		bool asked = false;
		counter.onRefresh = () => text = counter.GetText();
		counter.onClick = () => asked = true;
		counter.onReward.AddListener(() => rewards++);

		// A click only asks for a video through onClick; nothing is counted until OnReward.
		counter.adButton.onClick.Invoke();
		Assert.True(asked);
		Assert.Equal(0, rewards);
		counter.OnReward();
		Assert.Equal("观看1/2次获得", text);
		Assert.Equal(0, rewards);
		Assert.True(counter.adButton.gameObject.activeSelf);

		// The second video reaches 2 of 2. onReward fires once, needWatchVideo clears, the button
		// hides, and 2 is saved.
		counter.OnReward();
		Assert.Equal(1, rewards);
		Assert.False(counter.needWatchVideo);
		Assert.False(counter.adButton.gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("RewardVideo-Map_3"));

		// A new counter for Map_3 reads the saved 2 on waking and starts with its button hidden.
		Assert.False(Counter(false, "Map_3", 2).adButton.gameObject.activeSelf);
	}

	[Fact]
	public void Loop_mode_rewards_every_total_clicks_without_a_video_and_starts_over()
	{
		// Loop mode with a total of 3: every third click fires onReward. Nothing is saved for the
		// id, the button stays, and no rewarded video is requested.
		RewardVideoTimes counter = Counter(true, "Chest", 3);
		int rewards = 0;
		counter.onReward.AddListener(() => rewards++);
		for (int i = 0; i < 2; i++) counter.adButton.onClick.Invoke();
		Assert.Equal(0, rewards);
		counter.adButton.onClick.Invoke();
		Assert.Equal(1, rewards);
		Assert.Equal(0, PlayerPrefs.GetInt("RewardVideo-Chest"));
		for (int i = 0; i < 3; i++) counter.adButton.onClick.Invoke();
		Assert.Equal(2, rewards);
		Assert.True(counter.adButton.gameObject.activeSelf);
		Assert.DoesNotContain(Logs, l => l.Contains("rewarded video"));
	}
}
