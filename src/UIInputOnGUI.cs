/*
 * Empty behaviour whose attribute makes Unity add a UIInput to its object.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class UIInputOnGUI : MonoBehaviour
{
}
