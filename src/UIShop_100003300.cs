/*
 * Builds the shop panel. Start shows the player's treasure count and starts a coroutine that
 * downloads prop.xml from the web server. The coroutine parses each item element into a PropInfo,
 * instantiates one shop item per entry under the grid parent, and then asks the UIGrid to
 * reposition. The pay button opens a web view on the payment page for the current login ID.
 */
using Library_100003300;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;

public class UIShop_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Return;
    public UIButton UIBtn_Pay;
    public UILabel UILbl_Yuanbao;
    public Transform Parent_ShopItem;
    public GameObject Pre_ShopItem;

    void Start()
    {
        EventDelegate.Set(UIBtn_Return.onClick, OnBtnReturnPress);
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
        ShowPlayerInfo();
        StartCoroutine(ShowShopItemList());
    }

    public void ShowPlayerInfo()
    {
        // Reads the shared MyUserInfo on HallManager_100003300, so the label reflects that object
        // only as of Start.
        UILbl_Yuanbao.text = "元宝：" + HallManager_100003300.Instance.MyUserInfo.iTreasure;
    }

    IEnumerator ShowShopItemList()
    {
        Loading_100003300.Instance.ShowLoadingMsg("正在获取商城信息", "获取超时！");
        // The random xRand value makes each request URL differ, so a cached copy of prop.xml is
        // not returned.
        WWW www = new WWW(Library_100003300.ConfigInfo.WEB_SERVER_URL + "/Phone/Prop/prop.xml?xRand=" + UnityEngine.Random.Range(1, 999999));
        yield return www;
        // The loading message is hidden before the result is checked, so it closes on success and
        // on error alike.
        Loading_100003300.Instance.HideLoadingMsg();
        if (www.error != null)
        {
            Debug.LogError("获取商城信息错误！！ error:" + www.error);
            Loading_100003300.Instance.ShowNoteMsg("获取失败！");
        }
        else
        {
            Mono.Xml.SecurityParser sp = new Mono.Xml.SecurityParser();
            sp.LoadXml(www.text.Trim());

            SecurityElement SE = sp.ToXml();
            // Only direct children tagged item become shop entries; other top-level tags are
            // ignored.
            foreach (SecurityElement se in SE.Children)
            {
                if (se.Tag.Equals("item"))
                {
                    PropInfo propItem = new PropInfo();

                    foreach (SecurityElement cse in se.Children)
                    {
                        // Unrecognised child tags are skipped, and missing ones leave the PropInfo
                        // field at its default. A non-numeric value makes int.Parse throw, which
                        // ends the coroutine before the grid is repositioned.
                        switch (cse.Tag)
                        {
                            case "propid":
                                propItem.Propid = int.Parse(cse.Text);
                                break;
                            case "version":
                                propItem.Version = int.Parse(cse.Text);
                                break;
                            case "price":
                                propItem.Price = int.Parse(cse.Text);
                                break;
                            case "vipprice":
                                propItem.Vipprice = int.Parse(cse.Text);
                                break;
                            case "propname":
                                propItem.Propname = cse.Text;
                                break;
                            case "moneyType":
                                propItem.MoneyType = int.Parse(cse.Text);
                                break;
                            case "intro":
                                propItem.Intro = cse.Text;
                                break;
                            case "proptype":
                                propItem.Proptype = int.Parse(cse.Text);
                                break;
                            case "presentGold":
                                propItem.PresentGold = int.Parse(cse.Text);
                                break;
                        }
                    }

                    GameObject go = Instantiate(Pre_ShopItem) as GameObject;
                    go.transform.parent = Parent_ShopItem;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    // Activated explicitly so the copy shows even if Pre_ShopItem itself is
                    // inactive.
                    go.SetActive(true);

                    UIShopItem_100003300 shopItem = go.GetComponent<UIShopItem_100003300>();
                    shopItem.PropInfoItem = propItem;
                    StartCoroutine(shopItem.ShowPropInfo());
                }
            }
            // Set once after all items are added, so the grid lays them out together.
            Parent_ShopItem.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    void OnBtnPayPress()
    {
        JavaManager_100003300.Instance.StartWebView(Library_100003300.ConfigInfo.WEB_SERVER_URL + @"/pay/?userName=" + HallManager_100003300.Instance.MyUserInfo.szLoginID);
    }

    void OnBtnReturnPress()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }
}
