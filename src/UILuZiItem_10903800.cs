/*
 * Holds the sprite slots that make up one road-record row.
 */
using UnityEngine;

//路子记录项
public class UILuZiItem_10903800 : MonoBehaviour
{
    public UISprite[] UISprite_LuZi;
    void Start()
    {
    }
}
