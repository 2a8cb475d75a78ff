/*
 * Checks the number textures and their effect by loading a set per type through NumberTextureMgr
 * and giving each of its 12 slots a 2 by 2 texture named after its glyph, so a texture list can be
 * compared as text such as "-,4,2". The tests cover splitting a number into digits, placing the
 * sign, reversed lists, keeping one set per type, and the timing of NumberEffectObject.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The number textures and the rolling number effect.
public class NumberTests : GameTest
{
	const byte RED = 1, WHITE = 3;

	// The digit art is not in the repository: each slot gets a texture named after what it shows.
	static NumberTexture Loaded(NumberTextureMgr mgr, byte type)
	{
		mgr.AddNumberTexture(type);
		NumberTexture numbers = mgr.GetNumberTexture(type);
		// The slots run 0 to 9, then "+" at 10 and "-" at 11.
		Assert.Equal(12, numbers.m_Texture.Length);
		for (int i = 0; i < 12; i++)
			numbers.m_Texture[i] = new Texture2D(2, 2) { name = i < 10 ? i.ToString() : i == 10 ? "+" : "-" };
		return numbers;
	}

	static string Names(Texture2D[] list) { return string.Join(",", list.Select(t => t.name)); }

	[Fact]
	public void Effect_rolls_after_its_delay_then_settles_on_the_digit_and_destroys_itself()
	{
		NumberTexture numbers = Loaded(new NumberTextureMgr(), RED);
		GameObject go = new GameObject("Number");
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.sharedMaterial = new Material(Shader.Find("Unlit/Transparent"));
		Material material = renderer.material;
		go.AddComponent<NumberEffectObject>().SetUp(go, numbers, 7);

		// Run(19, 0.05f) advances about 0.95 s with nothing shown yet. The loop then steps one
		// frame at a time until Unity's == reports the object destroyed; that must happen between
		// 4 and 4.2 s, after at least nine different textures, with the texture for 7 shown last.
		float time = Run(19, 0.05f);
		Assert.Null(material.mainTexture);
		var shown = new HashSet<Texture>();
		while (go != null && time < 6f)
		{
			time += Run(1, 0.05f);
			if (material.mainTexture != null) shown.Add(material.mainTexture);
		}
		Assert.InRange(time, 4f, 4.2f);
		Assert.True(shown.Count >= 9);
		Assert.Same(numbers.GetTexture(7), material.mainTexture);
	}

	[Fact]
	public void Numbers_split_into_digits_most_significant_first()
	{
		Assert.Equal(new byte[] { 0 }, NumberTexture.GetArrayNumber(0));
		Assert.Equal(new byte[] { 4, 0, 5 }, NumberTexture.GetArrayNumber(405));
		Assert.Equal(new byte[] { 1, 0, 0, 0 }, NumberTexture.GetArrayNumber(1000));
		// uint.MaxValue is 4294967295, so it splits into ten digits.
		Assert.Equal(new byte[] { 4, 2, 9, 4, 9, 6, 7, 2, 9, 5 }, NumberTexture.GetArrayNumber(uint.MaxValue));
	}

	[Fact]
	public void Texture_list_puts_the_sign_first_and_the_reversed_list_puts_it_last()
	{
		NumberTextureMgr mgr = new NumberTextureMgr();
		NumberTexture red = Loaded(mgr, RED);
		// A positive value gets "+" unless the sign is turned off. The reversed lists give digits
		// least significant first with the sign last, e.g. 123 becomes "3,2,1,+"; the white set
		// gives 45 with no sign.
		Assert.Equal("-,4,2", Names(red.GetTextureList(-42, false)));
		Assert.Equal("+,7", Names(red.GetTextureList(7)));
		Assert.Equal("7", Names(red.GetTextureList(7, false)));
		Assert.Equal("3,2,1,+", Names(red.GetTexture(123, true, false)));
		Assert.Equal("5,0,1,-", Names(red.GetTexture(105, false, true)));

		NumberTexture white = Loaded(mgr, WHITE);
		Assert.Equal("5,4", Names(white.GetTexture(45, false, true)));
	}

	[Fact]
	public void Manager_keeps_one_set_per_type_and_an_unknown_type_loads_nothing()
	{
		NumberTextureMgr mgr = new NumberTextureMgr();
		Assert.Null(mgr.GetNumberTexture(RED));
		mgr.AddNumberTexture(RED);
		NumberTexture first = mgr.GetNumberTexture(RED);
		// A second set of a type already held is ignored: the first set stays, and the new one
		// never loads textures. Unknown type 9 still adds an entry with no textures, so the count
		// is 2.
		NumberTexture again = new NumberTexture(RED);
		mgr.AddNumberTexture(again);
		Assert.Same(first, mgr.GetNumberTexture(RED));
		Assert.Null(again.m_Texture);

		mgr.AddNumberTexture(9);
		Assert.Null(mgr.GetNumberTexture(9).m_Texture);
		Assert.Equal(2, mgr.GetCount());
	}
}
