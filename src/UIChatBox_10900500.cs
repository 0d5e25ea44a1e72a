using UnityEngine;
using Game_10900500;

/// <summary>
/// 处理聊天气泡框的类，目前暂时没有使用，可以在聊天记录等刷新时候，生成这个游戏物体
/// </summary>
public class UIChatBox_10900500 : MonoBehaviour
{
    /// <summary>
    /// 聊天表情文本
    /// </summary>
    public UILabel UILbl_BiaoQing;
    /// <summary>
    /// 聊天文本
    /// </summary>
    public UILabel UILbl_Chat;
    
    /// <summary>
    /// Holds the label references for a chat bubble. It has no behaviour of its own.
    /// </summary>
    void Start()
    {

    }

    
}
