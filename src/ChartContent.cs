/*
 * Holds one chat item's payload: sender, text, audio or image, message type, gold amount, pack and
 * parameter, and a success flag that starts false.
 */
using UnityEngine;

public class ChartContent
{
    public int Uin;
    public AudioClip mClip;
    public string mText;
    public Texture2D mTex2D;
    public _talk_content_type_e mMessageType;
    public string nickName;
    public long GoldNum;
    public string FriendMsg;
    public int PackID;
    public string mParam;
    public bool isSuccess=false;
}
