/*
 * Checks GlobalData's sound calls. An effect id plays once on an AudioSource of the given object.
 * A loop id plays on a shared GlobalSound object, with one AudioSource per loop. Both kinds are
 * looked up in the sound table, which the constructor loads along with the saved on/off flags.
 * Unknown ids and switched-off flags create nothing, and a scene change removes GlobalSound.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// GlobalData's effect and loop sounds by id from Data/Sound, and the saved sound option.
public class SoundTests : GameTest
{
	public SoundTests() { GlobalData.LoadSoundTemplateData(); }

	static AudioSource Loop(int nID)
	{
		// Matches a GlobalSound source by its clip's name, which is the file name of the
		// template's resource path; returns null when that loop has no source.
		foreach (AudioSource source in GameObject.Find("GlobalSound").GetComponents<AudioSource>())
			if (source.clip != null && source.clip.name == Path.GetFileName(GlobalData.g_SoundTemplateMgr.GetSoundTemplate((ushort)nID).m_szResouce))
				return source;
		return null;
	}

	[Fact]
	public void Effects_play_once_on_their_object_and_loops_run_until_stopped()
	{
		GameObject fish = new GameObject("Fish");
		GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.CatchFish, fish);
		Assert.True(fish.GetComponent<AudioSource>().isPlaying);
		// After 1.2 s of frames the effect has finished and does not repeat.
		Run(2, 0.6f);
		Assert.False(fish.GetComponent<AudioSource>().isPlaying);

		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.WaterReel);
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		// Playing Sea a second time adds no source: two loops, two sources.
		Assert.Equal(2, GameObject.Find("GlobalSound").GetComponents<AudioSource>().Length);
		Run(5, 1f);
		Assert.True(Loop(0).isPlaying && Loop(0).loop);

		// Stopping one loop leaves the other playing; OnLoopFXAllStop then stops the rest.
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.Sea);
		Assert.False(Loop(0).isPlaying);
		Assert.True(Loop(5).isPlaying);
		GlobalData.OnLoopFXAllStop();
		Assert.False(Loop(5).isPlaying);
	}

	[Fact]
	public void Nothing_plays_for_an_unknown_id_or_with_effects_off_and_the_option_is_kept()
	{
		GameObject fish = new GameObject("Fish");
		// Ids missing from the table play nothing: no source appears on the fish and no
		// GlobalSound is made, and stopping such an id creates nothing either.
		GlobalData.OnFXSoundPlay(28, fish);
		GlobalData.OnLoopFXPlay(999);
		GlobalData.OnLoopFXStop(999);
		Assert.Null(fish.GetComponent<AudioSource>());
		Assert.Null(GameObject.Find("GlobalSound"));

		GlobalData.g_flagFXSound = false;
		GlobalData.g_flagBGMSound = false;
		GlobalData.OnFXSoundPlay((int)GlobalData.eFXSound.CatchFish, fish);
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		Assert.Null(fish.GetComponent<AudioSource>());
		Assert.Null(GameObject.Find("GlobalSound"));
		GlobalData.OnSaveLocalSoundOption();

		// The next run reads the option back from the saved file.
		SaveTests.NextRun();
		// Both flags were saved off; setting them true in memory means only the reload can turn
		// them off again.
		GlobalData.g_flagFXSound = GlobalData.g_flagBGMSound = true;
		GlobalData.LoadSoundTemplateData();
		Assert.False(GlobalData.g_flagFXSound);
		Assert.False(GlobalData.g_flagBGMSound);

		// The flags are static, so they are turned back on for later tests.
		GlobalData.g_flagFXSound = GlobalData.g_flagBGMSound = true;
	}

	[Fact]
	public void A_scene_change_ends_the_loops_and_the_next_one_plays_on_a_new_object()
	{
		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		GameObject first = GameObject.Find("GlobalSound");
		SceneManager.LoadScene("Shop");
		Engine.Frame(0.1f);
		// Loading another scene destroys GlobalSound and its loops. A later play makes a new one,
		// and stopping a loop that is not playing leaves Sea running.
		Assert.True(first == null);

		GlobalData.OnLoopFXPlay((int)GlobalData.eLoopSound.Sea);
		GlobalData.OnLoopFXStop((int)GlobalData.eLoopSound.WaterReel);
		Assert.True(Loop(0).isPlaying);
	}
}
