/*
 * Round-trips the player's save data. Values are written into a MyObject and every Save method is
 * run. The PlayerPrefs file is then reloaded as a new run would, and a fresh MyObject's Init must
 * read the same values back. NextRun turns this run's writes into the next run's reads, and
 * SoundTests uses it too. Reflection drives the main test: each listed field gets a distinct value
 * of its own type, and each parameterless Save method is called without being named.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The player's save data. Each value the game saves is read back by the next run: the
// PlayerPrefs file read again, and a new MyObject's Init, as UIBase.Awake calls it.
public class SaveTests : GameTest
{
	/// <summary>
	/// These are the MyObject fields the round trip compares, by name. The seven ad timers each add
	/// Time, EndTimestamp and NowDate fields, 21 names in all.
	/// </summary>
	static readonly string[] Saved = (
		"m_NowVer m_dwHotItemPurchaseAmount m_wLevel m_biCurrentExp m_dwMoney m_dwMultiMoney m_wRod m_wReel m_wLure " +
		"m_wLine m_wBoat m_wItemData m_wNeedle m_wNeedleTime m_wNeedleEndTimestamp m_szNowDate m_wLanguage m_flagUSAUnit " +
		"m_flagVibration m_flagTutorial m_wLoadFinish m_flagSmelting m_wMapID m_flagMapNew m_flagBookReward m_wFishBookCount " +
		"m_fFishBestLength m_wFishRankingPoint m_szFishDate m_flagFishNew m_wTreasureCount m_wTreasureFirstGet m_wTreasureBuff " +
		"m_flagTreasureCheck m_rewardGetNum m_rewardClickNum m_wRewardFishCount m_wRewardTreasureNum m_QuestID m_QuestCount " +
		"m_QuestNewCheck m_finishQuest CapsuleItemXP CapsuleItemCoin CapsuleItemSTime isShowCapsuleItemXP isShowCapsuleItemCoin " +
		"isShowCapsuleItemSTime OneChanceOpenCount OneChanceOpenLevel m_wPackagePopupCount SecretOpenCount m_flagOpenSecret " +
		"m_wSecretOpenTime m_wSecretOpenEndTimestamp m_wflagAdBoat m_wAdBoatTime m_wAdBoatEndTimestamp m_wLureEffect " +
		"m_wLureEffectTime m_wLureEffectEndTimestamp m_isSpecialBuff m_SpecialBuffType m_wSpecialBuffTime m_szSpecialBuffNowDate " +
		"m_wFreeCoinTime m_fFreeCoinEndTimestamp m_szFreeCoinNowDate").Split(' ')
		.Concat(new[] { "AdCoin", "AdNeedle", "AdFeed", "AdStimeCapsule", "AdXpCapsule", "AdCoinCapsule", "AdMcoin" }
			.SelectMany(t => new[] { "m_w" + t + "Time", "m_w" + t + "EndTimestamp", "m_sz" + t + "NowDate" })).ToArray();

	/// <summary>Ends this run (PlayerPrefs written to its file) and starts the next on a copy of the file.</summary>
	internal static void NextRun()
	{
		PlayerPrefs.Save();
		// The copy gets a fresh name under the temp folder, so the next run sees only what Save
		// wrote. The GetInt reads from the copy before the copy is deleted.
		string next = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.Copy(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"), next);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", next);
		PlayerPrefs.GetInt("load");
		File.Delete(next);
	}

	static MyObject FirstRun()
	{
		// Init reads these tables; the defaults test depends on them for the exp bar, the hook cap
		// and the line template.
		GlobalData.OnLoadLevelUpTemplateMgr();
		GlobalData.OnLoadItemTemplateMgr();
		GlobalData.OnLoadMapTemplateMgr();
		MyObject me = new MyObject();
		me.Init();
		return me;
	}

	// A value unlike the default and unlike its neighbours, of the field's own type.
	static object Value(Type t, object now, int n)
	{
		// Examples: n = 3 gives 60003 for ushort, 0x80000003 for uint and -1003 for int. A bool is
		// flipped from its current value when n is a multiple of 3 and kept otherwise. Strings
		// carry a tab and a newline, so they must survive the save format. Any other type is taken
		// to be an enum and gets its second value.
		if (t == typeof(ushort)) return (ushort)(60000 + n);
		if (t == typeof(uint)) return 0x80000000u + (uint)n;
		if (t == typeof(int)) return -1000 - n;
		if (t == typeof(ulong)) return ulong.MaxValue - (ulong)n;
		if (t == typeof(float)) return 1.5f + n / 7f;
		if (t == typeof(bool)) return n % 3 == 0 ^ (bool)now;
		if (t == typeof(string)) return "v\t" + n + "\n";
		if (t == typeof(DateTime)) return new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Local).AddSeconds(n * 61);
		return Enum.GetValues(t).GetValue(1);
	}

	/// <summary>
	/// Arrays are cloned so the expected values stay fixed whatever later happens to the arrays of
	/// me.
	/// </summary>
	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	[Fact]
	public void Every_saved_value_comes_back_on_the_next_run()
	{
		MyObject me = FirstRun();
		int n = 0;
		// Each array element and each scalar takes the next n, so no two saved values coincide.
		// Scalar bools are simply flipped, because Value's bool case needs a current value to work
		// from.
		foreach (FieldInfo f in Saved.Select(s => typeof(MyObject).GetField(s)))
		{
			if (f.GetValue(me) is Array a)
				for (int i = 0; i < a.Length; i++) a.SetValue(Value(a.GetType().GetElementType(), a.GetValue(i), ++n), i);
			else
				f.SetValue(me, f.FieldType == typeof(bool) ? !(bool)f.GetValue(me) : Value(f.FieldType, null, ++n));
		}
		me.m_wRod = 1003;
		me.m_wReel = 2000;
		me.m_wLure = 3000;
		me.m_wLine = 4002;
		// All fish flags start false and every even index has a zero count, so the SaveFishCount
		// calls below tell first catches from repeats. Index 0 becomes new and index 1 does not,
		// as checked below.
		for (int i = 0; i < MyObject.MAX_FISH; i++)
		{
			me.m_flagFishNew[i] = false;
			if (i % 2 == 0) me.m_wFishBookCount[i] = 0;
		}

		// Every public parameterless Save method is found by name, so a new one joins the round
		// trip without being listed. The id-taking saves follow: maps and fish by 1-based id,
		// treasure by 0-based index.
		foreach (MethodInfo save in typeof(MyObject).GetMethods().Where(m => m.Name.StartsWith("Save") && m.GetParameters().Length == 0))
			save.Invoke(me, null);
		for (ushort id = 1; id <= MyObject.MAX_MAP; id++) me.SaveBookReward(id);
		for (ushort id = 1; id <= MyObject.MAX_FISH; id++)
		{
			me.SaveFishCount(id, true);
			me.SaveFishData(id);
		}
		for (int i = 0; i < MyObject.MAX_REWARD_TREASURE; i++) me.SaveRewardTreasureNum(i);
		// Expected values are read after all the saves, so a field that a save rewrites is
		// compared as saved. m_wItemData, for one, ends at 40, 10, 5, 70 rather than the loop's
		// values.
		object[] expected = Saved.Select(s => Copy(typeof(MyObject).GetField(s).GetValue(me))).ToArray();
		Assert.Equal(new ushort[] { 40, 10, 5, 70 }, me.m_wItemData);
		Assert.True(me.m_flagFishNew[0] && !me.m_flagFishNew[1]);

		NextRun();
		MyObject next = new MyObject();
		next.Init();
		// Scalars compare with Equals. Arrays are different objects in the two players, so they
		// are compared element by element.
		for (int i = 0; i < Saved.Length; i++)
			Assert.True(Equals(expected[i], typeof(MyObject).GetField(Saved[i]).GetValue(next))
				|| expected[i] is Array a && a.Cast<object>().SequenceEqual(((Array)typeof(MyObject).GetField(Saved[i]).GetValue(next)).Cast<object>()),
				Saved[i] + " did not come back");
		// These two flags are not in Saved; Init sets them again from the loaded data.
		Assert.True(next.m_flagBookNew && next.m_flagTreasureNew);
	}

	[Fact]
	public void A_first_run_starts_from_the_defaults_and_the_tables()
	{
		MyObject me = FirstRun();
		// Level 1 starts with before, span and total exp of 0, 100 and 100, where total = before +
		// span.
		Assert.Equal((ushort)1, me.m_wLevel);
		Assert.Equal((ushort)100, me.m_wMaxLevel);
		Assert.Equal((0ul, 100ul, 100ul), (me.m_biBeforeExp, me.m_biExp, me.m_biTotalExp));
		Assert.Equal(GlobalData.Get_MaxNeedle(1), me.m_wNeedle);
		Assert.Equal((ushort)600, me.m_wNeedleTime);
		Assert.Equal(new ushort[] { 10, 10, 5, 50 }, me.m_wItemData);
		Assert.Equal(50, me.GetLineTemplate().m_wData[3]);
		Assert.Equal((ushort)2, me.m_wLanguage);
		Assert.True(me.m_flagVibration && me.m_QuestNewCheck);
		Assert.Equal(eSpecialBuff.Max, me.m_SpecialBuffType);
		Assert.Equal(1, me.m_flagSmelting);
		// Fish dates start as empty strings, not null, as far as index 120.
		Assert.Equal(string.Empty, me.m_szFishDate[120]);
		Assert.False(me.m_flagBookNew || me.m_flagTreasureNew);

		// A level saved with its exp gives the exp bar of that level.
		me.m_wLevel = 3;
		me.SaveLevel();
		NextRun();
		me = new MyObject();
		me.Init();
		// Level 3 gives before 400, span 600 and total 1000 (400 + 600), and the hook cap follows
		// the level too.
		Assert.Equal((400ul, 600ul, 1000ul), (me.m_biBeforeExp, me.m_biExp, me.m_biTotalExp));
		Assert.Equal(GlobalData.Get_MaxNeedle(3), me.m_wNeedle);
	}

	[Fact]
	public void A_catch_keeps_the_longest_record_and_marks_only_a_first_catch_new()
	{
		MyObject me = FirstRun();
		// Index 4 holds fish id 5; ids passed to the save methods are 1-based.
		me.m_fFishBestLength[4] = 30f;
		me.m_wFishRankingPoint[4] = 7;
		me.m_szFishDate[4] = "2024/01/02";
		me.SaveFishCount(5, true);
		me.SaveFishData(5);
		Assert.True(me.m_flagFishNew[4]);

		me.m_flagFishNew[4] = false;
		me.m_fFishBestLength[4] = 20f;
		me.m_wFishRankingPoint[4] = 9;
		me.m_szFishDate[4] = "2024/02/03";
		// This is a shorter second catch of the same fish. Afterwards the in-memory record is back
		// to the longer one (30, 7 and its date), and the new flag stays off.
		me.SaveFishCount(5, true);
		me.SaveFishData(5);
		Assert.False(me.m_flagFishNew[4]);
		Assert.Equal((30f, (ushort)7, "2024/01/02"), (me.m_fFishBestLength[4], me.m_wFishRankingPoint[4], me.m_szFishDate[4]));

		NextRun();
		me = new MyObject();
		me.Init();
		// Both catches are counted. The new flag saved at the first catch comes back, and it also
		// sets the book's new flag.
		Assert.Equal((ushort)2, me.m_wFishBookCount[4]);
		Assert.Equal(30f, me.LoadFishBestLength(5));
		Assert.Equal((ushort)7, me.m_wFishRankingPoint[4]);
		Assert.True(me.m_flagFishNew[4] && me.m_flagBookNew);
	}
}
