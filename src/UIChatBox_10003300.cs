/*
 * Holds the UILbl_BiaoQing and UILbl_Chat label references of one chat box.
 */
using UnityEngine;

public class UIChatBox_10003300 : MonoBehaviour
{
    public UILabel UILbl_BiaoQing;
    public UILabel UILbl_Chat;
}
