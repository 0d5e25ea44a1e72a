using UnityEngine;

/// <summary>
/// 每一条对话气泡框显示聊天信息
/// </summary>
public class UIChatBox_10901800 : MonoBehaviour
{
    /// <summary>
    /// 表情聊天用来显示表情
    /// </summary>
    public UILabel UILbl_BiaoQing;
    /// <summary>
    /// 用来显示普通聊天内容
    /// </summary>
    public UILabel UILbl_Chat;

    /// <summary>
    /// No setup here; both labels are filled by whoever creates the bubble.
    /// </summary>
    void Start()
    {
    }
}
