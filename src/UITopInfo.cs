/*
 * A component with no behaviour; its explicit constructor is empty and adds nothing to the default
 * one.
 */
using UnityEngine;

public class UITopInfo : MonoBehaviour
{
    public UITopInfo()
    {
    }
}
