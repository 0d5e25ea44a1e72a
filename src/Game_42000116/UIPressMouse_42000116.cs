using UnityEngine;

namespace Game_42000116
{
    /// <summary>
    /// 控制鼠标长按
    /// </summary>
    public class UIPressMouse_42000116 : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
        void OnPress(bool isPress)
        {
            // Holds true for as long as this widget is pressed.
            GameUIManager_42000116.Instance.IsPressMouse = isPress;
        }
    }
}
