// Stand-in for the landlord seat's chat bubble script, in the shape of UIChatBox_10306600.
using UnityEngine;

public class UIChatBox_10003300 : MonoBehaviour
{
    public UILabel UILbl_BiaoQing;
    public UILabel UILbl_Chat;
}
