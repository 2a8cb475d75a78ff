/*
 * Shows the assigned effect by activating its GameObject; nothing here hides it again.
 */
using UnityEngine;

public class SuccessEffect : MonoBehaviour {
    public GameObject Effect;   // SuccessMotion

    public void OnSuccessEffect()
    {
        Effect.SetActive(true);
    }
}
