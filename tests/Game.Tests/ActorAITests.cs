/*
 * Builds actors with the action table Register gives them and advances them in fixed time steps,
 * through engine frames or direct AI updates. Each test then asserts the current action id, the
 * playing clip and the body material. Current gives -1 when there is no current action, which is
 * how the tests see that every action has run out. Body supplies the material whose alpha and
 * shader the fade checks read.
 */
using UnityEngine;
using Xunit;

// The actor AI (action queue, emergencies, loop and once kinds, idle attacks, shaders).
public class ActorAITests : GameTest
{
	/// <summary>
	/// ONCE and LOOP fill the kind argument of AddAI and AddObjectAI; NORMAL fills the type
	/// argument, the same 0 that Register writes as a literal for Attack.
	/// </summary>
	const byte NORMAL = 0, ONCE = 1, LOOP = 2;

	static Material Body(GameObject go)
	{
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.sharedMaterial = new Material(Shader.Find("Standard"));
		return renderer.material;
	}

	static void Register(ObjectInfo info)
	{
		info.AddAI((int)eObjectAI.Stand, NORMAL, LOOP);
		info.AddAI((int)eObjectAI.Stand, 1, ONCE);
		info.AddAI((int)eObjectAI.Move, NORMAL, LOOP);
		info.AddAI((int)eObjectAI.Attack, 0, ONCE);
		info.AddAI((int)eObjectAI.Attack, 1, ONCE);
		info.AddAI((int)eObjectAI.Hitted, NORMAL, ONCE);
		info.AddAI((int)eObjectAI.Die, NORMAL, ONCE);
	}

	static int Current(ObjectInfo info)
	{
		ObjectAI ai = info.m_pAIMgr.GetCurrentObjectAI();
		return ai == null ? -1 : ai.m_nID;
	}

	/// <summary>
	/// The stand loop adds what Run returns for each 0.5 s frame and stops at 10 s, so a stand that
	/// never ends fails on the range check instead of hanging; either attack clip is accepted.
	/// </summary>
	[Fact]
	public void Npc_attacks_after_standing_five_seconds_and_fades_when_it_dies()
	{
		GameObject go = new GameObject("Npc");
		Material body = Body(go);
		NpcInfo info = new NpcInfo(1);
		go.AddComponent<NpcObject>().SetUp(info);
		Engine.Frame(0.5f);
		Register(info);
		info.Stand();

		Engine.Frame(0.5f);
		Assert.Equal((int)eObjectAI.Stand, Current(info));
		float stood = 0f;
		while (info.m_pAIMgr.IsStandAI() && stood < 10f) stood += Run(1, 0.5f);
		Assert.InRange(stood, 5.5f, 7f);
		Assert.Equal((int)eObjectAI.Attack, Current(info));
		Animation animation = go.GetComponent<Animation>();
		Assert.True(animation.IsPlaying("Attack") || animation.IsPlaying("Attack1"));
		Assert.Equal(1f, body.color.a);

		// Within one 0.1 s frame Die fades the body to alpha 0.33 under Transparent/VertexLit;
		// after ten more frames no action is current and the Standard shader at full alpha is
		// back.
		info.Die();
		Engine.Frame(0.1f);
		Assert.Equal((int)eObjectAI.Die, Current(info));
		Assert.Equal(0.33f, body.color.a);
		Assert.Equal("Transparent/VertexLit", body.shader.name);

		Run(10, 0.1f);
		Assert.Equal(-1, Current(info));
		Assert.Equal(1f, body.color.a);
		Assert.Equal("Standard", body.shader.name);
	}

	[Fact]
	public void Die_or_Hitted_preempts_the_running_action_and_drops_what_was_queued_before_it()
	{
		GameObject go = new GameObject("Actor");
		ObjectAIMgr mgr = new ObjectAIMgr(new FSAnimationMgr(go.AddComponent<Animation>()));
		foreach (eObjectAI id in new[] { eObjectAI.Attack, eObjectAI.Move, eObjectAI.Hitted })
			mgr.AddObjectAI((int)id, NORMAL, ONCE, 1f);
		mgr.AddEventAI((int)eObjectAI.Attack);
		mgr.OnUpdate(0.1f);
		Assert.Equal((int)eObjectAI.Attack, mgr.GetCurrentObjectAI().m_nID);

		// One update makes Hitted current: the Attack and Move queued before it are dropped and
		// only the Attack queued after it stays, so the second pop is null.
		mgr.AddEventAI((int)eObjectAI.Attack);
		mgr.AddEventAI((int)eObjectAI.Move);
		mgr.AddEventAI((int)eObjectAI.Hitted);
		mgr.AddEventAI((int)eObjectAI.Attack);
		mgr.OnUpdate(0.1f);
		Assert.Equal((int)eObjectAI.Hitted, mgr.GetCurrentObjectAI().m_nID);
		Assert.Equal((int)eObjectAI.Attack, mgr.PopObjectAI().m_nID);
		Assert.Null(mgr.PopObjectAI());
	}

	[Fact]
	public void A_looping_stand_yields_at_once_but_a_once_stand_holds_the_queue_until_its_clip_ends()
	{
		ObjectInfo info = new ObjectInfo();
		info.SetGameObject(new GameObject("Actor"));
		Register(info);

		// Stand() uses the looping type 0, so two 0.1 s updates already reach the queued Attack.
		info.Stand();
		info.Attack();
		info.OnAI(0.1f);
		info.OnAI(0.1f);
		Assert.Equal((int)eObjectAI.Attack, Current(info));

		// Stand(1) uses the once type: after 1.2 s it is still current even though IsStandAI is
		// false for it, and Attack comes only after 12 more updates.
		info.Stand(1);
		info.Attack();
		for (int i = 0; i < 12; i++) info.OnAI(0.1f);
		Assert.Equal((int)eObjectAI.Stand, Current(info));
		Assert.False(info.m_pAIMgr.IsStandAI());
		for (int i = 0; i < 12; i++) info.OnAI(0.1f);
		Assert.Equal((int)eObjectAI.Attack, Current(info));
	}

	[Fact]
	public void An_unregistered_action_is_not_queued()
	{
		ObjectInfo info = new ObjectInfo();
		info.SetGameObject(new GameObject("Actor"));
		info.AddAI((int)eObjectAI.Attack, NORMAL, ONCE);
		info.Spawn();
		info.Skill(1);
		info.OnAI(0.1f);
		Assert.Equal(-1, Current(info));
		Assert.Contains("Add Fail Event AI:5 btype:0 bKind:1", Logs);
		Assert.Contains("Add Fail Event AI:3 btype:101 bKind:1", Logs);
	}

	[Fact]
	public void Mob_attacks_after_standing_five_seconds_and_changes_shader_while_attacking()
	{
		GameObject go = new GameObject("Mob");
		Material body = Body(go);
		MobInfo mob = new MobInfo(3);
		mob.SetGameObject(go);
		Register(mob);
		mob.Stand();

		// Thirteen 0.5 s updates (6.5 s) leave the mob standing; the fourteenth starts Attack at
		// alpha 0.33.
		for (int i = 0; i < 13; i++) mob.OnAI(0.5f);
		Assert.True(mob.m_pAIMgr.IsStandAI());
		mob.OnAI(0.5f);
		Assert.Equal((int)eObjectAI.Attack, Current(mob));
		Assert.Equal(0.33f, body.color.a);

		mob.OnAI(0.5f);
		mob.OnAI(0.5f);
		Assert.Equal(-1, Current(mob));
		Assert.Equal(1f, body.color.a);
	}
}
