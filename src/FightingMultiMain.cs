using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : FightingMultiMain
*	함수설명 : 멀티 낚시 메인 (scene "Fishing_multi")
*********************************************************************************************************
*/
public class FightingMultiMain : MainBase
{

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override void Awake()
	{
		//메인 UI
		m_pUI = gameObject.AddComponent<FightingMultiUI>();
		m_pUI.SetUp(this);

		// m_pUI is set before base.Awake, so the base keeps this FightingMultiUI instead of adding
		// a plain UIBase.
		base.Awake();
	}

	protected override void OnApplicationQuit()
	{
		base.OnApplicationQuit();
	}

	public override void OnUIEventResult( GameObject pGameObject )
	{
		base.OnUIEventResult( pGameObject );
	}

	public override void OnCallBackResult( int nValue, UnityEngine.Object pObject )
	{
		base.OnCallBackResult( nValue, pObject );
	}
}
