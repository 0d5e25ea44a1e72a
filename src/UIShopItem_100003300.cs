/*
 * One shop entry that holds a PropInfo from the shop list. OnConfirmPay sends a purchase request
 * for one unit of that prop over the server socket. Helper methods map prop IDs to image names and
 * bonus amounts.
 */
using UnityEngine;
using System.Collections;
using Library_100003300;

public class UIShopItem_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Buy;
    public UITexture UITexture_PropImage;
    public UILabel UILbl_Price;
    public UILabel UILbl_PresentGold;
    public PropInfo PropInfoItem;

    void Start()
    {
        EventDelegate.Set(UIBtn_Buy.onClick, OnBtnBuyPress);
    }

    public IEnumerator ShowPropInfo()
    {
        yield return null;
    }

    string GetPropImageName(int propID)
    {
        // Prop IDs are offset by 200, so prop 203 maps to UI_ShopItem_3.
        return "UI_ShopItem_"+ (propID - 200);
    }

    int GetPresentOtherNum(int propID)
    {
        // Fixed bonus table for IDs 201 to 204; 200 and any other ID give 0.
        if (propID == 200)
        {
            return 0;
        }
        else if (propID == 201)
        {
            return 6000;
        }
        else if (propID == 202)
        {
            return 15000;
        }
        else if (propID == 203)
        {
            return 40000;
        }
        else if (propID == 204)
        {
            return 300000;
        }
        return 0;
    }

    //点击
    void OnBtnBuyPress()
    {
    }

    //点击确认支付按钮
    void OnConfirmPay()
    {
        Define_100003300.TAG_PROP_BUY PayState = new Define_100003300.TAG_PROP_BUY();
        PayState.dwUserID = CommonBase_100003300._MyUserInfo.uiUserID;
        // The prop's money type is kept on HallManager_100003300 before the request is sent.
        HallManager_100003300.MoneyType = PropInfoItem.MoneyType;
        PayState.nPropID = PropInfoItem.Propid;
        PayState.iPropPayMoney = PropInfoItem.Price;
        PayState.nPropBuyCount = 1;
        PayState.iPresentGold = PropInfoItem.PresentGold;
        PayState.nIPC = -1;
        NetController_100003300.Instance.ZServerSocket.SendData<Define_100003300.TAG_PROP_BUY>(PayState, 140, 3);
    }
}
