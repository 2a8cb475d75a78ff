/*
 * A popup that registers itself as Instance, starts hidden, and can be shown at most once every
 * five minutes of unscaled time.
 */
using UnityEngine;

public class ShortcutPopup : MonoBehaviour {
    public static ShortcutPopup Instance;

    /// <summary>
    /// The value is static, so the limit holds across instances. Starting at -360 means a
    /// Show(true) at time 0 sees a gap of 360 s, which exceeds 300 s, so it appears.
    /// </summary>
    static float last_appear_time = -360f;

    const float duration = 5 * 60f;

    private void Awake()
    {
        Instance = this;
        this.gameObject.SetActive(false);
    }

    public void Show(bool show)
    {
        if (show)
        {
            // A show request inside the window is ignored, while Show(false) always hides the
            // popup.
            if (Time.unscaledTime - last_appear_time < duration)
            {
                return;
            }
            else
            {
                last_appear_time = Time.unscaledTime;
            }
        }

        this.gameObject.SetActive(show);
    }

    public void CreateShortcut()
    {
        Debug.Log("Create Shortcut");
    }

    public void Cancel()
    {
        Show(false);
    }
}
