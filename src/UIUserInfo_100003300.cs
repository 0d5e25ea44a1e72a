/*
 * Shows and edits the player's profile. Start wires the buttons, enters view mode and fills the
 * panel from the shared HallManager_100003300.Instance.MyUserInfo. It also fetches the signature
 * from the web service when HallManager_100003300.HasGetUserSignature is false. EditAction
 * switches to edit mode, which exposes the nickname and sex editors. OK validates the input and
 * runs CommitUserInfo, which sends the changes and, on success, writes them back into MyUserInfo
 * and returns to view mode. Level progress and reward text come from the static level and reward
 * lists on HallManager_100003300.
 */
using Library_100003300;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIUserInfo_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BackClose;
    public UIButton UIBtn_OK;
    public UIButton UIBtn_Cancel;
    public UIButton UIBtn_EditInfo;
    public UIInput UIInput_NickName;
    public UIInput UIInput_XuanYan;
    public UIPopupList UIPop_Sex;
    public UISlider UISlider_Level;
    public GameObject Obj_NickName;
    public GameObject Obj_Sex;
    public GameObject Obj_EditCollider;
    public UILabel UILbl_Money;
    public UILabel UILbl_Yuanbao;
    public UILabel UILbl_JiangQuan;
    public UILabel UILbl_CurrentLevel;
    public UILabel UILbl_NeedExp;
    public UILabel UILbl_NextLevelGift;
    public UITexture UITexture_Head;

    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_OK.onClick, OnBtnOKPress);
        EventDelegate.Set(UIBtn_Cancel.onClick, OnBtnCancelPress);
        EventDelegate.Set(UIBtn_EditInfo.onClick, OnBtnEditInfoPress);
        EventDelegate.Set(UIInput_NickName.onChange, OnInputUserNameChange);
        // Starts in view mode; ShowPlayerInfo then overwrites the inputs with the stored profile.
        EditAction(false);
        ShowPlayerInfo(HallManager_100003300.Instance.MyUserInfo);
        //取玩家的个性签名
        if (!HallManager_100003300.HasGetUserSignature)
        {
            Loading_100003300.Instance.ShowLoadingMsg("获取玩家的游戏宣言", "获取超时！");
            StartCoroutine(GetUserSignature());
        }
    }

    private void OnInputUserNameChange()
    {
        //字符转字节
        byte[] array = Encoding.Default.GetBytes(UIInput_NickName.value);

        // Limits the nickname by encoded byte count rather than characters. Each change drops one
        // trailing character, so a value that reaches 13 bytes loses its last character.
        if (array.Length > 12)
        {
            UIInput_NickName.value = UIInput_NickName.value.Substring(0, UIInput_NickName.value.Length - 1);
        }
    }

    /// <summary>
    /// 取玩家的个性签名
    /// </summary>
    /// <returns></returns>
    IEnumerator GetUserSignature()
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", HallManager_100003300.Instance.MyUserInfo.uiUserID.ToString()));
        param.Add(new Parameter("gId", "10003300"));
        // Local timestamp formatted as 18 digits, from the year down to ten-thousandths of a
        // second.
        param.Add(new Parameter("dt", DateTime.Now.ToString("yyyyMMddHHmmssffff")));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + @"/GetUserInfo.britetro?" +
                      ParameterUtils.GetParamesQuery(param);
        Debug.Log("  请求玩家的个性签名 webUrl:" + webUrl);

        // Strips every space from the whole URL, including any inside parameter values, before the
        // request.
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        Loading_100003300.Instance.HideLoadingMsg();
        if (!string.IsNullOrEmpty(www.error))
        {
            Loading_100003300.Instance.ShowNoteMsg("获取失败！");
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr);
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg = jd["msg"].ToString();
            // Only code "1000" counts as success; other codes leave the signature unchanged and
            // show nothing.
            if (code.Equals("1000"))
            {
                // Stored on the shared user info as well as shown, so EditAction and other panels
                // see it.
                HallManager_100003300.Instance.MyUserInfo.szSignature = jd["data"]["Signature"].ToString();
                UIInput_XuanYan.value = HallManager_100003300.Instance.MyUserInfo.szSignature;
            }
        }
    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    /// <param name="myUserInfo"></param>
    public void ShowPlayerInfo(Library_100003300.SUserDetailInfo myUserInfo)
    {
        //获取用户头像
        UITexture_Head.mainTexture = Resources.Load(myUserInfo.bBoy ? @"Images/Head/1_0" : @"Images/Head/0_0") as Texture;
        UIInput_NickName.value = myUserInfo.szNickName;
        UIPop_Sex.value = myUserInfo.bBoy ? "男" : "女";
        UIInput_XuanYan.value = myUserInfo.szSignature;
        UILbl_JiangQuan.text = myUserInfo.iExchangeBill.ToString();
        //玩家钱包余额
        UILbl_Money.text = myUserInfo.iMoney.ToString();
        UILbl_Yuanbao.text = myUserInfo.iTreasure.ToString();
        UILbl_CurrentLevel.text = "LV" + myUserInfo.iGameLevel;
        // Float division of the level by the number of level entries, so level 3 of 10 gives 0.3;
        // an empty list gives Infinity or NaN.
        UISlider_Level.value = (float)myUserInfo.iGameLevel / HallManager_100003300.LevelItemList.Count;
        Define_100003300.MSG_LEVEL_ITEM levelItem = new Define_100003300.MSG_LEVEL_ITEM() ;

        // Linear search for the entry whose iLevel equals the player's level; the first match
        // wins.
        for (int i = 0; i < HallManager_100003300.LevelItemList.Count; i++)
        {
            if (HallManager_100003300.LevelItemList[i].iLevel == myUserInfo.iGameLevel)
            {
                levelItem = HallManager_100003300.LevelItemList[i];
                break;
            }
        }

        // A non-positive iLevel means no entry matched, so the experience and reward labels are
        // cleared. Example: 350 experience with iMaxExpVal 1000 shows "350/1000".
        if (levelItem.iLevel > 0)
        {
            UILbl_NeedExp.text = myUserInfo.iExperience + "/" + levelItem.iMaxExpVal;
            // The reward text is looked up with the current level value.
            UILbl_NextLevelGift.text = GetNextLevelReward(levelItem.iLevel);
        }
        else
        {
            UILbl_NeedExp.text = string.Empty;
            UILbl_NextLevelGift.text = string.Empty;
        }
    }

    /// <summary>
    /// 获取下一级奖励内容
    /// </summary>
    /// <param name="level"></param>
    private string GetNextLevelReward(int level)
    {
        string nextLevelDesc = String.Empty;
        // Concatenates every reward entry for the level: types 1, 2 and 4 add text and other types
        // are skipped. Example: type 2 with count 5, then type 4 with count 10, gives "5奖券 10元宝 ".
        // With no match, an empty string is returned.
        for (int i = 0; i < HallManager_100003300.LevelRewardItemList.Count; i++)
        {
            if (HallManager_100003300.LevelRewardItemList[i].iLevel == level)
            {
                Game_10905800.MSG_LEVEL_REWARDITEM rewardItem = HallManager_100003300.LevelRewardItemList[i];
                if (rewardItem.iRewardType == 1)
                {
                    // Unlike the other two types, no space follows the money name.
                    nextLevelDesc += rewardItem.iRewardCount + CommonManager.GetMoneyName();
                }
                else if (rewardItem.iRewardType == 2)
                {
                    nextLevelDesc += rewardItem.iRewardCount + "奖券 ";
                }
                else if (rewardItem.iRewardType == 4)
                {
                    nextLevelDesc += rewardItem.iRewardCount + "元宝 ";
                }
            }
        }
        return nextLevelDesc;
    }

    /// <summary>
    /// 编辑操作
    /// </summary>
    public void EditAction(bool isEdit)
    {
        // Edit mode shows OK and Cancel, hides the edit button, reveals the nickname and sex
        // editors, and turns off Obj_EditCollider; view mode reverses each of these.
        if (isEdit)
        {
            UIBtn_OK.gameObject.SetActive(true);
            UIBtn_Cancel.gameObject.SetActive(true);
            UIBtn_EditInfo.gameObject.SetActive(false);
            Obj_NickName.SetActive(true);
            Obj_Sex.SetActive(true);
            Obj_EditCollider.SetActive(false);
            // Only the label text changes, not the input value, so an empty signature shows the
            // prompt in edit mode and nothing in view mode.
            UIInput_XuanYan.label.text = string.IsNullOrEmpty(HallManager_100003300.Instance.MyUserInfo.szSignature) ? "请输入你的游戏宣言！" : HallManager_100003300.Instance.MyUserInfo.szSignature;
        }
        else
        {
            UIBtn_OK.gameObject.SetActive(false);
            UIBtn_Cancel.gameObject.SetActive(false);
            UIBtn_EditInfo.gameObject.SetActive(true);
            Obj_NickName.SetActive(false);
            Obj_Sex.SetActive(false);
            Obj_EditCollider.SetActive(true);
            UIInput_XuanYan.label.text = string.IsNullOrEmpty(HallManager_100003300.Instance.MyUserInfo.szSignature) ? string.Empty : HallManager_100003300.Instance.MyUserInfo.szSignature;
        }
    }

    /// <summary>
    /// 点击修改资料返回按钮
    /// </summary>
    void OnBtnCancelPress()
    {
        EditAction(false);
    }

    /// <summary>
    /// 点击修改资料确认按钮
    /// </summary>
    void OnBtnOKPress()
    {
        string nickName = UIInput_NickName.value;
        string signature = UIInput_XuanYan.value;
        string sex = UIPop_Sex.value;

        // Lengths are checked on the untrimmed text, while CommitUserInfo trims before sending, so
        // a padded nickname can pass here and be sent shorter than two characters.
        if (nickName.Length < 2 || nickName.Length > 12 )
        {
            Loading_100003300.Instance.ShowNoteMsg("昵称长度不正确（长度为2至12位）！");
            return;
        }

        if (signature.Length > 50)
        {
            Loading_100003300.Instance.ShowNoteMsg("游戏宣言长度不能大于50！");
            return;
        }

        Loading_100003300.Instance.ShowLoadingMsg("正在提交中","提交超时！");
        StartCoroutine(CommitUserInfo());
    }

    /// <summary>
    /// 点击修改资料
    /// </summary>
    void OnBtnEditInfoPress()
    {
        EditAction(true);
    }

    void OnBtnClosePress()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }

    IEnumerator CommitUserInfo()
    {
        string nickName = UIInput_NickName.value.Trim();
        string signature = UIInput_XuanYan.value.Trim();
        string sex = UIPop_Sex.value;
        // Any popup value other than 男 is sent as 0.
        int bBoy = sex.Equals("男") ? 1 : 0;

        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", HallManager_100003300.Instance.MyUserInfo.uiUserID.ToString()));
        param.Add(new Parameter("sex", bBoy.ToString()));
        // Nickname and signature are Base64-encoded by CommonManager before going into the query.
        param.Add(new Parameter("nickName", CommonManager.Base64Encode(nickName)));
        param.Add(new Parameter("signature", CommonManager.Base64Encode(signature)));
        param.Add(new Parameter("issign", "0"));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + @"/EditUserInfo.britetro?" +
                      ParameterUtils.GetParamesQuery(param);

        webUrl = webUrl.Replace(" ", string.Empty);
        Debug.Log(webUrl);

        WWW www = new WWW(webUrl);
        yield return www;

        Loading_100003300.Instance.HideLoadingMsg();
        // A network error leaves the panel in edit mode with its typed values.
        if (!string.IsNullOrEmpty(www.error))
        {
            Loading_100003300.Instance.ShowNoteMsg("修改资料失败！"); 
        }
        else
        {
            string dataStr = www.text;
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg = jd["msg"].ToString();
            if (code.Equals("1000"))
            {
                Loading_100003300.Instance.ShowNoteMsg("修改成功！");
                // The trimmed values are written into the shared user info only after the server
                // returns 1000. FlashUserInfo is then called and the head texture is swapped to
                // match the new sex.
                HallManager_100003300.Instance.MyUserInfo.szSignature = signature;
                HallManager_100003300.Instance.MyUserInfo.bBoy = bBoy == 1;
                HallManager_100003300.Instance.MyUserInfo.szNickName = nickName;
                HallManager_100003300.Instance.FlashUserInfo();
                if (bBoy == 1)
                    UITexture_Head.mainTexture = Resources.Load(@"Images/Head/1_0") as Texture;
                else
                    UITexture_Head.mainTexture = Resources.Load(@"Images/Head/0_0") as Texture;
                EditAction(false);
                
            }
            else
            {
                // The server's msg text is appended to the failure note, and edit mode stays on.
                Loading_100003300.Instance.ShowNoteMsg("修改失败，" + msg);
            }
        }
    }
}
