/*
 * Splash screen component holding its background and loading icon. NextScene replaces the current
 * scene with the one named "Logo".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashUI : MonoBehaviour {
    public UITexture Background_img;
    public UISprite LoadingIcon;

	void Awake () {
	}

    public void NextScene()
    {
		SceneManager.LoadScene ("Logo");
    }
}
