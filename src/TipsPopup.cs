/*
 * A one-button message popup reached through Instance. Show sets the texts and attaches a single
 * OK handler that runs the optional callback and then hides the popup.
 */
using System;
using UnityEngine;

public class TipsPopup : MonoBehaviour {
    public UILabel title;
    public UILabel content;
    public UIButton okBtn;
    public static TipsPopup Instance;

    private void Awake() {
        Instance = this;
        this.gameObject.SetActive(false);
    }

    public void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }

    public void Show(string titleTxt, string contentTxt, Action onOk = null)
    {
        title.text = titleTxt;
        content.text = contentTxt;

        // This replaces any earlier handler. The popup hides after the callback, even when no
        // callback was given.
        okBtn.onClick = new System.Collections.Generic.List<EventDelegate>() { new EventDelegate(() => {
            if (onOk != null) onOk();

            Show(false);
        })};

        Show(true);
    }
}
