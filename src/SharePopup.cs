/*
 * A popup that registers itself as Instance and starts hidden. Share only logs a message, and
 * Cancel hides the popup.
 */
using UnityEngine;

public class SharePopup : MonoBehaviour {
    public static SharePopup Instance;

    private void Awake()
    {
        Instance = this;
        this.gameObject.SetActive(false);
    }

    public void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }

    public void Share()
    {
        Debug.LogFormat("<color=#00FFFFFF>{0}</color>", "Share Complete");
    }

    public void Cancel()
    {
        Show(false);
    }
}
