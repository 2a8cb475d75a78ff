/*
 * Builds a full-screen more-games panel from MoreManager data each time the object is enabled. The
 * background image sets one scale factor. Twelve button slots and the more and start images are
 * then loaded from files, resized by that factor and placed at shares of the screen size; the
 * close image is only resized. Escape, or a call to backkey, leaves for the stored back scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIMoregames : MonoBehaviour
{
	[SerializeField]	private Image _imgBg;
	[SerializeField]	private Image _imgClose;
	[SerializeField]	private Image _imgMore;
	[SerializeField]	private Image _imgStart;
	/// <summary>
	/// Filled in row-major order, one per grid cell, so it needs at least 12 entries, the cell
	/// count of either layout.
	/// </summary>
	[SerializeField]	private MoreButton [] _moreBtns;
	public CanvasScaler scaler;
	
	void Awake()
	{
	}

    void OnEnable()
	{
		MoreManager.IconInfo[] _iconinfo = new MoreManager.IconInfo[12];
		MoreManager.MoreEtcImgInfo	_Etcimginfo	= new MoreManager.MoreEtcImgInfo();

		int w = Screen.width;
		int h = Screen.height;
		Vector2	refResolution = new Vector2(Screen.width,Screen.height);
		// The reference resolution equals the screen, so the anchored positions and sizes set
		// below are in screen pixels.
		scaler.referenceResolution = refResolution;
		// Each pair holds the value for layout 0 and layout 1, picked by nScreenSize; x terms are
		// shares of w and y terms are shares of h.
		float[] fBgPosx		= {0.03f	,0.047f		};
		float[] fMorePosx	= {0.03f	,0.047f		};
		float[] fBtnPosy 	= {0.25f	,0.164f		};
		float[] fMorePosy 	= {0.027f	,0.02f		};
		float[] fImgPosx	= {0.0f		,0.0f		};
		float[] fImgPosy	= {0.0f		,0.0f		};
		float[] fSizex	   	= {0.159f	,0.328f		};
		float[] fSizey		= {0.285f	,0.179f		};
		float[] fImgSizex	= {0.14f    ,0.25f      };
        float[] fImgSizey   = {0.25f    ,0.14f      };
		// Rows (nBtnlinex) by columns (nBtnliney) give 2×6 or 4×3, which is 12 cells either way
		// and matches the 12 icon entries.
		int[] nBtnlinex = {2  ,4  };
		int[] nBtnliney = {6  ,3  };
		var nScreenSize = (int)MoreManager.Instance.m_cScreen;
		
		MoreManager.Instance.getIconlist(ref _iconinfo,ref _Etcimginfo);

		// If loading fails, the image keeps its previous sprite, and the scale below is taken from
		// that.
		loadTextureFromFile(ref _imgBg,_Etcimginfo.strBackgroundfile);
		
		float fmaxdiv_x = refResolution.x / _imgBg.mainTexture.width;
		float fmaxdiv_y = refResolution.y / _imgBg.mainTexture.height;
		// The smaller ratio makes the background fit on both axes. A 1920×1080 screen with a
		// 1024×768 image gives 1.875 and 1.406, so 1.406 scales every image below.
		float fmaxdiv = (fmaxdiv_x >= fmaxdiv_y) ? fmaxdiv_y: fmaxdiv_x ;
		
		Vector2	_size = Vector2.zero;
		int		nIndex = 0;
        for(int i = 0 ; i<nBtnlinex[nScreenSize];i++)
        {
            for(int j = 0 ; j<nBtnliney[nScreenSize];j++)
            {
                
				// Pivot is centred, so half the image width (and height, a share of h like every y
				// term) is added. With layout 0 and w=1000, column j sits at 30+159·j+70.
				float fPosx = (w*fBgPosx[nScreenSize]) + (w*fImgPosx[nScreenSize]) + (w*fSizex[nScreenSize]*j) + (w*fImgSizex[nScreenSize]*0.5f);
				// Rows stack upward from 25% of h in layout 0, so with h=720, row i sits at
				// 180+205.2·i+90.
				float fPosy = (h*fBtnPosy[nScreenSize]) + (h*fImgPosy[nScreenSize]) + (h*fSizey[nScreenSize]*i) + (h*fImgSizey[nScreenSize]*0.5f);
                    
				loadTextureFromFile(ref _moreBtns[nIndex]._imgShadow,_Etcimginfo.strBtnbackfile);
				_moreBtns[nIndex]._imgShadow.SetNativeSize();
				_size	= _moreBtns[nIndex]._imgShadow.rectTransform.sizeDelta;
				_moreBtns[nIndex]._imgShadow.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);
				_moreBtns[nIndex]._imgShadow.rectTransform.anchoredPosition	= new Vector2(fPosx,fPosy);

				// Icon entries are read column-major (i + j·rows) while nIndex runs row-major, so
				// in layout 0 the cell i=0, j=1 is button 1 but icon 2. Each icon still lands in
				// exactly one cell.
				_moreBtns[nIndex].packageInfo = _iconinfo[i+j*nBtnlinex[nScreenSize]].strPackage;

				loadTextureFromFile(ref _moreBtns[nIndex]._imgIcon,_iconinfo[i+j*nBtnlinex[nScreenSize]].strImgfile);
				_moreBtns[nIndex]._imgIcon.SetNativeSize();
				_size	= _moreBtns[nIndex]._imgIcon.rectTransform.sizeDelta;
				_moreBtns[nIndex]._imgIcon.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);
                
				// Entries marked _exist are drawn faded and get the got-it overlay; the others
				// stay opaque with the overlay hidden.
				if(_iconinfo[i+j*nBtnlinex[nScreenSize]].nExist == MoreManager.MOBI_EXIST._exist)
				{
					_moreBtns[nIndex]._imgIcon.color = new Color(1.0f,1.0f,1.0f,0.2941f);
				}else{
					_moreBtns[nIndex]._imgIcon.color = Color.white;
				}
				
				if(_iconinfo[i+j*nBtnlinex[nScreenSize]].nExist == MoreManager.MOBI_EXIST._exist)
				{
					_moreBtns[nIndex]._imgGotIt.enabled = true;
					loadTextureFromFile(ref _moreBtns[nIndex]._imgGotIt,_Etcimginfo.strGotitfile);
					_moreBtns[nIndex]._imgGotIt.SetNativeSize();
					_size	= _moreBtns[nIndex]._imgGotIt.rectTransform.sizeDelta;
					_moreBtns[nIndex]._imgGotIt.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);
				}else{
					_moreBtns[nIndex]._imgGotIt.enabled = false;
				}
				
                nIndex++;
            }
        }
        
		
		// The close image is only resized, so its position stays as set in the scene.
		loadTextureFromFile(ref _imgClose,_Etcimginfo.strXbtnfile);
		_imgClose.SetNativeSize();
		_size	= _imgClose.rectTransform.sizeDelta;
		_imgClose.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);

		loadTextureFromFile(ref _imgMore,_Etcimginfo.strMorebtnfile);
		_imgMore.SetNativeSize();
		_size	= _imgMore.rectTransform.sizeDelta;
		_imgMore.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);
		_imgMore.rectTransform.anchoredPosition	= new Vector2(w*fMorePosx[nScreenSize],h*fMorePosy[nScreenSize]);

		loadTextureFromFile(ref _imgStart,_Etcimginfo.strStartbtnfile);
		_imgStart.SetNativeSize();
		_size	= _imgStart.rectTransform.sizeDelta;
		_imgStart.rectTransform.sizeDelta	= new Vector2(_size.x*fmaxdiv - 0.5f,_size.y*fmaxdiv - 0.5f);
		// Mirrors the more image's x offset from the right edge and moves in by half the scaled
		// size on each axis.
		Vector2 _StartPos	= new Vector2(w-(w*fMorePosx[nScreenSize]) - _imgStart.rectTransform.sizeDelta.x*0.5f,h*fMorePosy[nScreenSize] + _imgStart.rectTransform.sizeDelta.y*0.5f);
		_imgStart.rectTransform.anchoredPosition = _StartPos;
	}

	public void backkey ()
	{
		// An empty back scene name falls back to Fishing before the scene change.
		if(SingleTon.MyChar.m_szBackSceneName == "")
		{
			SingleTon.MyChar.m_szBackSceneName = "Fishing";
		}
		GlobalData.g_IsOnMenu = false;
		GlobalData.OnNextScene(SingleTon.MyChar.m_szBackSceneName, false, string.Empty);
	}
	
	
	/// <summary>
	/// Returns false and leaves the image unchanged when the file is missing, empty or not
	/// decodable. LoadImage resizes the 2×2 texture to the file's size, and the sprite pivot is
	/// centred.
	/// </summary>
	public bool loadTextureFromFile(ref Image image,string path)
	{
		if(File.Exists(path))
		{
			byte[] textureBytes = null;
			textureBytes = File.ReadAllBytes(path);
			
			if(textureBytes.Length > 0)
			{
				Texture2D readTexture = new Texture2D(2,2);
				if(readTexture.LoadImage(textureBytes))
				{
					readTexture.filterMode = FilterMode.Bilinear;
					
					image.sprite = Sprite.Create(	readTexture,  
													new Rect(0f, 0f, readTexture.width, readTexture.height),  
													new Vector2(0.5f, 0.5f));
					return true;
				}else{
					Destroy(readTexture);
					return false;
				}
			}
		}
		
		return false;
	}
	
	void Update()
	{
		// In Unity, Escape also covers the Android back button.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			backkey();
		}
	}
}
