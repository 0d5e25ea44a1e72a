/*
 * Only holds an array of icon sprites; it has no logic.
 */
using UnityEngine;

public class UILuZiItem_10901800 : MonoBehaviour
{
    /// <summary>
    /// 单个路子中的图标
    /// </summary>
    public UISprite[] UISprite_LuZi;
    void Start()
    {
    }

}
