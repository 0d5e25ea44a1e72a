/*
 * At Start, replaces the object's NGUI click handler with one that calls OnPlayClick.
 */
using UnityEngine;

public class NGUIBtnSound : MonoBehaviour
{
    public NGUIBtnSound() { }


    void Start()
    {
        UIEventListener.Get(gameObject).onClick = (GameObject go) =>
        {
            OnPlayClick();
        };
    }


    void OnPlayClick()
    {
    }
}
