/*
 * Handles a menu button click according to its serialized type. A game button opens the store page
 * for packageInfo, a more button calls a method on the current Android activity, and a start
 * button leaves the menu and loads the Fishing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreButton : MonoBehaviour
{
	[HideInInspector]
	public string _appMarketUrl = "market://details?id=";       
	
	public string packageInfo{ get; set; }
    
	[SerializeField]
	private MOREBUTTON_TYPE _type;

    public Image _imgShadow;
    public Image _imgIcon;
    public Image _imgGotIt; 

	public void OnClick()
	{
        switch (_type)
		{
			case MOREBUTTON_TYPE.GAME:
				// packageInfo is appended to the market prefix, so it must be set before a click.
				string marketUrl = _appMarketUrl + packageInfo;
				Debug.Log(marketUrl);
				Application.OpenURL(marketUrl);
				Debug.Log("Start" + packageInfo);
				break;

			case MOREBUTTON_TYPE.MORE:
				AndroidJavaClass jc     = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
				AndroidJavaObject jo    =  jc.GetStatic<AndroidJavaObject>("currentActivity"); 
				jo.Call("shopDeveloperSiteGoogle", jo);	
				Debug.Log("More");
				break;

			case MOREBUTTON_TYPE.START:
				GlobalData.g_IsOnMenu = false;
				GlobalData.OnNextScene("Fishing", false, string.Empty);
				Debug.Log("Start");
				break;

			default :
				return;
		}	 
	}

	private enum MOREBUTTON_TYPE
	{
		GAME = 0,
		MORE = 1,
		START = 2,
	};
}
