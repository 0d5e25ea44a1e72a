/*
 * Drives the login panel. Start wires the buttons and the name input, and hides the auto-login
 * toggle. The login button checks the fields, hands the credentials to HallManager_100003300 and
 * then starts its reconnect coroutine. The register button swaps this panel for the registration
 * prefab.
 */
using System;
using System.Text;
using UnityEngine;

public class UIHallLogin_100003300 : MonoBehaviour
{
    public UIInput Input_LoginName;
    public UIInput Input_Pass;
    public UIButton UIBtn_Login;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_Regist;
    public UIToggle UIToggle_RememberPass;
    public UIToggle UIToggle_AutoLogin;

    void Start()
    {
        EventDelegate.Set(UIBtn_Login.onClick, OnLoginPress);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_Regist.onClick, OnBtnRegistPress);
        EventDelegate.Set(Input_LoginName.onChange, OnInputUserNameChange);
        UIToggle_AutoLogin.gameObject.SetActive(false);
    }

    private void OnInputUserNameChange()
    {
        //字符转字节
        byte[] array = Encoding.Default.GetBytes(Input_LoginName.value);

        // Caps the name by encoded byte count, not character count. Each change event drops one
        // trailing character, so a value that reaches 19 bytes loses its last character.
        if (array.Length > 18)
        {
            Input_LoginName.value = Input_LoginName.value.Substring(0, Input_LoginName.value.Length - 1);
        }
    }

    //点击登录
    void  OnLoginPress()
    {
        string userName = Input_LoginName.value.Trim();
        string passWord = Input_Pass.value;
        // The name is trimmed but the password is used as typed; if either is empty, a note is
        // shown and the method stops.
        if (string.IsNullOrEmpty(userName))
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入登陆名");
            return;
        }
        if (string.IsNullOrEmpty(passWord))
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入密码");
            return;
        }
        HallManager_100003300.Instance.LoginName = userName;
        HallManager_100003300.Instance.Password = passWord;
        StartCoroutine(HallManager_100003300.Instance.DisAndConnectZServer());
    }

    //点击注册
    void  OnBtnRegistPress()
    {
        GameObject go = Instantiate(Resources.Load("Prefab/Hall/Hall_Regist")) as GameObject;
        go.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // Records that registration was opened from login, so closing the registration panel
        // rebuilds the login panel.
        HallManager_100003300.RegisterPrevious = 1;
        Destroy(this.gameObject);
    }

    public void OnBtnClosePress()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }
}
