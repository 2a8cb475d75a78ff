/*
 * Reads the Map and Message tables from Resources and feeds each row to the template constructors.
 * Checks the parsed fields and the exceptions a bad row raises.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Map and message rows, read from their tables as the template managers split them.
public class TemplateRowTests : GameTest
{
	static string[][] Rows(string table)
	{
		// Rows are split on \n with empty entries dropped and the header row skipped. Fields are
		// split on tabs with any trailing \r trimmed, so files with CRLF line ends parse the same.
		string data = Resources.Load<TextAsset>("Data/" + table).text;
		return data.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1)
			.Select(r => r.Split('\t').Select(f => f.Trim('\r')).ToArray()).ToArray();
	}

	[Fact]
	public void Map_rows_give_id_name_level_and_reward()
	{
		MapTemplate[] maps = Rows("Map").Select(r => new MapTemplate(r)).ToArray();
		// The Map table has 11 rows. Row 1 is map 1 at level 1 with a 1200 reward, and the second
		// map needs level 10.
		Assert.Equal(11, maps.Length);
		Assert.Equal((ushort)1, maps[0].m_wMapID);
		Assert.Equal("Calm Lake", maps[0].m_szName);
		Assert.Equal((ushort)1, maps[0].m_wLevel);
		Assert.Equal(1200u, maps[0].m_dwReward);
		Assert.Equal((ushort)10, maps[1].m_wLevel);
	}

	[Fact]
	public void Message_rows_give_id_type_and_sixteen_texts_by_language()
	{
		MessageTemplate[] messages = Rows("Message").Select(r => new MessageTemplate(r)).ToArray();
		MessageTemplate first = messages[0];
		Assert.Equal((ushort)2, first.m_wRefID);
		Assert.Equal((ushort)1, first.m_wType);
		// The sixteen texts are indexed by language, and every one is non-null.
		Assert.Equal(16, first.m_szDesc.Length);
		Assert.Equal("캡슐이 없습니다. 상점에서 구매하시겠습니까?", first.m_szDesc[0]);
		Assert.Equal("You have no capsules left. Get more in the shop?", first.m_szDesc[1]);
		Assert.All(messages, m => Assert.All(m.m_szDesc, Assert.NotNull));
	}

	[Fact]
	public void Short_or_non_numeric_rows_are_refused()
	{
		// A map row needs four fields. A non-numeric id throws FormatException, and 70000, beyond
		// ushort's 65535, throws OverflowException. A message row needs id, type and 16 texts, 18
		// fields in all, so 17 fields throw.
		Assert.Throws<IndexOutOfRangeException>(() => new MapTemplate(new[] { "1", "Lake", "1" }));
		Assert.Throws<FormatException>(() => new MapTemplate(new[] { "x", "Lake", "1", "10" }));
		Assert.Throws<OverflowException>(() => new MapTemplate(new[] { "70000", "Lake", "1", "10" }));
		Assert.Throws<IndexOutOfRangeException>(() => new MessageTemplate(Enumerable.Repeat("1", 17).ToArray()));
	}
}
