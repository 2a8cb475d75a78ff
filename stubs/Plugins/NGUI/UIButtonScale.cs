// Replacement for the NGUI plug-in: UIButtonScale, which scales a button while it is pressed or
// hovered. Nothing is pressed or hovered here; the game only switches it on and off.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
