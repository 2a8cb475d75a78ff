/*
 * Drives a mob's behaviour on each OnProcessAI call. Once the stand AI has run for more than five
 * seconds, it picks a random attack. When the current AI differs from the last one seen, leaving
 * an attack restores the shader and entering one changes it.
 */
using System;
using UnityEngine;


public class MobInfo : ObjectInfo
{
	private ObjectAI			m_pPrevAI;

	
	public MobInfo(UInt32 dwID)
	{
		m_dwID					= dwID;
		m_bType					= 3;
		m_pPrevAI				= null;
		m_szName				= "MobObject_" + m_dwID;
	}

	public override void OnAI(float fDeltaTime)
	{
		base.OnAI(fDeltaTime);
	}

	public override void OnProcessAI()
	{
		ObjectAI pObjectAI					= m_pAIMgr.GetCurrentObjectAI();
		
		if(m_pAIMgr.IsStandAI() && m_pAIMgr.m_fCurTime > 5.0f)
		{
			this.OnChoiceAI();
		}
		
		if(m_pPrevAI != pObjectAI)
		{
			if(m_pPrevAI != null)
			{
				if(m_pPrevAI.m_nID == (int)EnumObjectAI.ATTACK)
				{
					m_pShaderMgr.OnReformShader();
				}
			}
			m_pPrevAI		= pObjectAI;
			if(m_pPrevAI == null)
			{
				Debug.Log("Change Action:stand");
			}
			else
			{
				Debug.Log("Change Action:" + m_pPrevAI.m_nID);
				if(m_pPrevAI.m_nID == (int)EnumObjectAI.ATTACK)
				{
					m_pShaderMgr.OnChangeShader(0.33f);
				}
			}
		}		
	}

	public void OnChoiceAI()
	{
		// Range with int arguments excludes the maximum, so the action is 0 or 1.
		byte		bActionID			= (byte)UnityEngine.Random.Range(0, 2);
		
		this.Attack(bActionID);
	}
}
