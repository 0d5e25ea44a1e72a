/*
 * Handles the account registration panel. Input handlers limit the name and password to letters,
 * digits, underscore and hyphen by reverting to the last accepted text. The OK button validates
 * lengths and password strength and stores the credentials on HallManager_100003300. It then
 * either sends the quick-register message over the connected server socket or starts a connection.
 * Closing returns to the login or account panel, depending on
 * HallManager_100003300.RegisterPrevious.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRegist_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BackClose;
    public UIButton UIBtn_PhoneRegist;
    public UIButton UIBtn_OK;
    public UIInput UIInput_NewLoginName;
    public UIInput UIInput_NewPassword;

    /// <summary>
    /// Last text that passed RegexName; it is restored when an edit introduces a rejected
    /// character.
    /// </summary>
    private string OldLoginName = string.Empty;
    private string OldPass = string.Empty;

    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_OK.onClick, OnBtnOKPress);
        EventDelegate.Set(UIBtn_PhoneRegist.onClick, OnBtnPhoneRegistPress);
        EventDelegate.Set(UIInput_NewLoginName.onChange, OnInputUserNameChange);
        EventDelegate.Set(UIInput_NewPassword.onChange, OnInputPassWordChange);
    }

    private void OnInputUserNameChange()
    {
        // An empty box skips the check and keeps OldLoginName, so after clearing the field and
        // typing an invalid character the earlier valid name comes back. Example: "ab" is saved,
        // and typing "ab!" resets the field to "ab".
        if (!string.IsNullOrEmpty(UIInput_NewLoginName.value))
        {
            if (RegexName(UIInput_NewLoginName.value))
            {
                OldLoginName = UIInput_NewLoginName.value;
            }
            else
            {
                UIInput_NewLoginName.value = OldLoginName;
            }  
        }
    }

    private void OnInputPassWordChange()
    {
        if (!string.IsNullOrEmpty(UIInput_NewPassword.value))
        {
            if (RegexName(UIInput_NewPassword.value))
            {
                OldPass = UIInput_NewPassword.value;
            }
            else
            {
                UIInput_NewPassword.value = OldPass;
            }
        }
    }

    public bool RegexName(string str)
    {
        // The pattern is anchored, so the whole string must consist of one or more of these
        // characters and an empty string fails.
        return Regex.IsMatch(str, "^[A-Za-z0-9_-]+$");
    }

    void OnBtnClosePress()
    {
        // RegisterPrevious is 1 when the login panel opened this one; any other value rebuilds the
        // account panel instead.
        if (HallManager_100003300.RegisterPrevious == 1)
        {
            GameObject go = Instantiate(Resources.Load("Prefab/Hall/Hall_Login")) as GameObject;
            go.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        else
        {
            GameObject go = Instantiate(Resources.Load("Prefab/Hall/Hall_Accout")) as GameObject;
            go.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        // Destroyed directly rather than through HallManager_100003300.DestroyGameObject.
        Destroy(this.gameObject);
    }

    public void DestroyRegisterObject()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }

    //点击确定按钮
    public void OnBtnOKPress()
    {
        string newUserName = UIInput_NewLoginName.value.Trim();
        string newPassWord = UIInput_NewPassword.value.Trim();


        if (string.IsNullOrEmpty(newUserName))
        {
            Loading_100003300.Instance.ShowNoteMsg("账号不能为空！");
            return;
        }

        // Lengths are counted after Trim: the name must be 6 to 12 characters and the password 6
        // to 16.
        if (newUserName.Length < 6 || newUserName.Length > 12)
        {
            Loading_100003300.Instance.ShowNoteMsg("账号长度不正确，不能小于6位或者大于12位！");
            return;
        }

        if (string.IsNullOrEmpty(newPassWord))
        {
            Loading_100003300.Instance.ShowNoteMsg("密码不能为空！");
            return;
        }

        if (newPassWord.Length < 6 || newPassWord.Length > 16)
        {
            Loading_100003300.Instance.ShowNoteMsg("密码长度不正确，不能小于6位或者大于16位！");
            return;
        }

        if (newUserName.Equals(newPassWord))
        {
            Loading_100003300.Instance.ShowNoteMsg("用户名和密码不能一致,请重新输入！");
            return;
        }

        if (newPassWord.Equals("123456"))
        {
            Loading_100003300.Instance.ShowNoteMsg("密码太简单了,请重新输入！");
            return;
        }

        char[] chPwdDetail = newPassWord.ToCharArray();
        bool flag = true;
        // Compares each character with the first, and flag stays true only when all are the same,
        // so "aaaaaa" is rejected. The length check above guarantees at least six characters here.
        for (int i = 1; i < chPwdDetail.Length; i++)
        {
            if (!chPwdDetail[i].Equals(chPwdDetail[0]))
            {
                flag = false;
                break;
            }
        }
        if (flag)
        {
            Loading_100003300.Instance.ShowNoteMsg("密码不要设置相同字符,请重新输入！");
            return;
        }



        //账号是否重复(向平台发请求)  向游戏发请求
        HallManager_100003300.Instance.LoginName = newUserName;
        HallManager_100003300.Instance.Password = newPassWord;

        Loading_100003300.Instance.ShowLoadingMsg("正在注册中", "注册超时！");
        // When not connected, only a connection is started here; the message itself is not sent in
        // that branch.
        if (NetController_100003300.Instance.ZServerSocket.IsConnect)
        {
            SendRegisterMsg();
        }
        else
        {
            NetController_100003300.Instance.ConnnectZServer();
        }
    }


    public void SendRegisterMsg()
    {
        // Reads the inputs again instead of taking them from OnBtnOKPress, so it relies on the
        // fields still holding the validated values.
        string newUserName = UIInput_NewLoginName.value.Trim();
        string newPassWord = UIInput_NewPassword.value.Trim();


        byte[] szName = CommonManager.StringToByteArray(newUserName, 20);
        string szMD5pass = string.Empty;

        byte[] MD5pass = CommonManager.EncryptPwd(newPassWord);
        // Turns at most the first 16 bytes of the encrypted password into lowercase two-digit hex,
        // giving up to 32 characters; byte 0x0A becomes "0a".
        for (int i = 0; i < 16 && i < MD5pass.Length; i++)
        {
            szMD5pass += MD5pass[i].ToString("x2");
        }

        //客户端标识
        string identify = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("唯一标识   identify:" + identify);



        Define_100003300.MSG_C_REG_QUICK regInfo = new Define_100003300.MSG_C_REG_QUICK(0);
        regInfo.bBoy = (byte)1;
        regInfo.szName = szName;
        // The login name also serves as the nickname, and the fixed byte lengths 20, 50 and 128
        // set how each string is packed.
        regInfo.nickName = szName;
        regInfo.szMD5Pass = CommonManager.StringToByteArray(szMD5pass, 50);
        regInfo.szToken = CommonManager.StringToByteArray(identify, 128);
        regInfo.iAreaID = 0;
        regInfo.iWBFlag = 271;
        NetController_100003300.Instance.ZServerSocket.SendData<Define_100003300.MSG_C_REG_QUICK>(regInfo,
              100, 11);
    }

    void OnBtnPhoneRegistPress()
    {
        GameObject go = Instantiate(Resources.Load("Prefab/Hall/Hall_PhoneRegist")) as GameObject;
        go.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        Destroy(this.gameObject);
    }
}
