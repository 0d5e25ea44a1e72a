/*
 * Copies this object's press state into the game UI manager's IsPressMouse flag: true on press,
 * false on release.
 */
using UnityEngine;

namespace Game_42000106
{
    public class UIPressMouse_42000106 : MonoBehaviour
    {
        void Start()
        {
        }

        void OnPress(bool isPress)
        {
            GameUIManager_42000106.Instance.IsPressMouse = isPress;
        }
    }
}
