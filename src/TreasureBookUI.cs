using UnityEngine;

/*
*********************************************************************************************************
*	함 수 명 : TreasureBookUI
*	함수설명 : 보물 도감 UI (every treasure of the item table in the scene's reuse grid, each cell with
*	           its count "n/5" and new mark; a cell tap clears the new mark; back returns to the scene
*	           the book was opened from)
*********************************************************************************************************
*/
public class TreasureBookUI : UIBase
{
	//--------------------------------[[--[) IMPLEMENTATION (](--]]]---------------------------------
	private UIReuseGrid		m_pReuseGrid = null;		//보물 목록 (cells: TreasureBookCell)

	//--------------------------------------[[--[) METHOD (](--]]]-------------------------------------
	protected override void Awake()
	{
		base.Awake();

		m_pReuseGrid = m_pUIGameObject.GetComponentInChildren<UIReuseGrid>();

		// Treasures are the items above 6000 (the same test TreasureBookCell uses), in table order.
		foreach (ItemTemplate pItemTemplate in GlobalData.g_ItemTemplateMgr.GetTList())
		{
			if (pItemTemplate.m_wRefID > 6000)
			{
				TreasureBookCellData pCellData = new TreasureBookCellData();
				pCellData.m_pItemTemplate = pItemTemplate;
				pCellData.m_dwKey = pItemTemplate.m_wRefID;
				m_pReuseGrid.AddItem(pCellData);
			}
		}
	}

	public override void OnUIEventResult(GameObject pGameObject)
	{
		if (pGameObject == null)
		{
			return;
		}

		//입력 사운드
		GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);

		switch (pGameObject.name)
		{
		case "back_btn":
			{
				//들어온 화면으로 돌아가기
				GlobalData.OnNextScene(string.Empty, false, string.Empty);
				break;
			}
		}

		base.OnUIEventResult(pGameObject);
	}

	/// <summary>
	/// A cell tap (TreasureBookCell.OnClick through GlobalData.SendUITreasureBookEventReseult). The
	/// cell is named after its treasure's RefID (6003 is treasure 2). A new treasure is marked seen
	/// and saved, the menu's treasure-book mark is worked out again, and the cells are redrawn.
	/// </summary>
	public override void OnUITreasureBookEventResult(GameObject pGameObject)
	{
		GlobalData.OnFXSoundPlay(4, gameObject, 1.0f);

		int nTreasure = System.Convert.ToInt32(pGameObject.name) % 6000 - 1;
		if (SingleTon.MyChar.m_wTreasureFirstGet[nTreasure] == true)
		{
			SingleTon.MyChar.m_wTreasureFirstGet[nTreasure] = false;
			SingleTon.MyChar.SaveTreasure(nTreasure);
			SingleTon.MyChar.BookNew();

			m_pReuseGrid.UpdateAllCellData();
		}
	}

	//-------------------------------[[--[) KEYBOARD INPUT (](--]]]-----------------------------------
	protected override void BackButtonInput()
	{
		base.BackButtonInput();
		//들어온 화면으로 돌아가기
		GlobalData.OnNextScene(string.Empty, false, string.Empty);
	}
}
