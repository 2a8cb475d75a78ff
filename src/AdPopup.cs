/*
 * A popup with a title, a message and OK and Cancel buttons, reached through the static Instance.
 * Show fills the labels, replaces each button's click list with the given callback, and makes the
 * popup visible. The button handlers do not hide the popup, so callers must call Show(false).
 */
using System;
using UnityEngine;

public class AdPopup : MonoBehaviour {
    public UILabel title;
    public UILabel content;
    public UIButton okBtn;
    public UIButton cancelBtn;
    public static AdPopup Instance;

    private void Awake() {
        // Instance points to the last popup whose Awake ran, and the popup starts hidden.
        Instance = this;
        this.gameObject.SetActive(false);
    }

    public void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }

    public void Show(string titleTxt, string contentTxt, System.Action onOk, System.Action onCancel)
    {
        title.text = titleTxt;
        content.text = contentTxt;

        // Assigning a new list replaces any handler from an earlier Show, so handlers do not build
        // up over repeated calls.
        okBtn.onClick = new System.Collections.Generic.List<EventDelegate>() { new EventDelegate(() => {
            if (onOk != null) onOk();
        })};

        cancelBtn.onClick = new System.Collections.Generic.List<EventDelegate>() { new EventDelegate(() => {
            if (onCancel != null) onCancel();
        })};

        Show(true);
    }
}
