using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : LobbyUI
*	함수설명 : 로비 UI (the Lobby screen: the loading mark while a support request is under way)
*********************************************************************************************************
*/
public class LobbyUI : UIBase
{
	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override void Awake()
	{
		base.Awake();

		// UIBase's loading object: the same "Sprite_Loading" mark the Logo screen shows.
		m_pLoadingGameObject = GetUIGameObject("Sprite_Loading");
	}

	/// <summary>
	/// true shows the loading mark while a request runs; false (every end of UIBase.VelrovoCS) hides it.
	/// </summary>
	public void OnPurchase(bool flag)
	{
		if (m_pLoadingGameObject != null)
		{
			m_pLoadingGameObject.SetActive(flag);
		}
	}
}
