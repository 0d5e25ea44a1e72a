/*
 * Rank row variant that fills the name, converted wallet money, head portrait, relation and online
 * state from a TUserInfo.
 */
using UnityEngine;

public class UIRankGrid_111 : UIRankGrid 
{
	public override void SetGridData(object obj)
	{
		// obj must be a TUserInfo; any other type throws on the cast.
		TUserInfo userInfo = (TUserInfo)obj;
		mUserInfo = userInfo;
        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(userInfo.m_szNickName);
		// The "$ " prefix is added only when the dollar sprite is missing or not visible.
		if(mSprite_Dollar != null && mSprite_Dollar.gameObject.activeInHierarchy)
		{
            mLabel_Money.text = string.Empty + CommonManager.GoldRateSToC(userInfo.m_unWalletMoney);
		}
		else
		{
            mLabel_Money.text = "$ " + CommonManager.GoldRateSToC(userInfo.m_unWalletMoney);
        }
        SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, userInfo.m_ucImageNo);

		SetRelationType(TSingleton<User>.Instance.GetUserRelationType(userInfo));
        OnLineStyle(userInfo.m_ucOnlineStatus);
	}

    /// <summary>
    /// 这里换为召测 111头像
    /// </summary>
    public void SetUserHeadPortaitUnique(GameObject go, int image)
    {
        UISprite hpSpr = go.GetComponent<UISprite>();
        if (hpSpr != null)
        {
            // Image 7 becomes touxiang_007_111; D3 pads the number to at least three digits.
            hpSpr.spriteName = string.Format("touxiang_{0}_111", image.ToString("D3"));
        }
    }
}
