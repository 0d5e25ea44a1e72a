/*
 * Customizes the hall group panel. Before the base setup runs, it sets the positions of the friend
 * and mail red dots. Afterwards it wires the team info plus button to open the recharge panel. It
 * also fills the nickname, the optional ID, the money and the head portrait from the user details.
 */
using UnityEngine;

/// <summary>
/// This class is nov 11 version.
/// </summary>
public class Hall_GroupPanel_105 : Hall_GroupPanel
{

    //重写父类，大厅显示字体为NOV11
    protected UILabel mLabel_HallName;

    private GameObject mObj_Girl;

    protected override void InitUI()
    {
        mFriendRedPointPos = new Vector3(23f, 25f, 0f);
        mMailRedPointPos = new Vector3(23f, 25f, 0f);

        base.InitUI();
        UIEventListener.Get(mTran.FindChild("Content/Info_Team/Content/Button_+").gameObject).onClick = OnRechargeClick;
    }

    private void OnRechargeClick(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ReCharge);
    }

    //重写父类方法
    public override void SetPanelData(SUserDetailInfo user)
    {
        if (user == null)
        {
            return;
        }

        mLabel_NickName.text = GlobleConst.GetUserNickNameUnique(user.szNickName);

        if (mLabel_ID)
            mLabel_ID.text = user.uiUserID.ToString();
        mLabel_Money.text = user.iMoney.ToString();

        UISprite mSprite_ImageNO = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // The image number is zero-padded to three digits, so an iImageNO of 7 gives the sprite
        // name touxiang_007_R.
        int numImage = user.iImageNO;
        //tocuxinag_010 +_R
        mSprite_ImageNO.spriteName = string.Format("touxiang_" + numImage.ToString("D3") + "_R");
    }
}
