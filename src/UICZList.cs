/*
 * Drives the top-up panel. On start it shows the player's money, then fills a grid with one
 * purchase entry per pack for the selected pay way. Pack lists are cached in static PayConfigInfo
 * lists, and the web service is asked only when the list for that pay way is empty. Each entry is
 * a clone of a template object whose Button_Buy child carries a UICZItem. The panel copies the
 * pack ID onto that item, plus the whole PayMoneyValueInfo for App Store packs. A waiting message
 * stays up while a list is being fetched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class UICZList : BaseUIPanel 
{
    public UILabel UILb_MyMoney;
    public UIButton UIBtn_Close;
    public Transform Grid;
    public GameObject ITemPrefab;

    List<PayItem> PayItemList;

    /// <summary>
    /// Finds the widgets by path under this transform, overwriting any inspector values. If a path
    /// is missing, FindChild returns null and the GetComponent call on it throws.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();   
        UILb_MyMoney = transform.FindChild("CZ/Panel4/Label_FGD").GetComponent<UILabel>();
        UIBtn_Close = transform.FindChild("CZ/Panel4/Button_Close").GetComponent<UIButton>();
        Grid = transform.FindChild("CZ/Scroll View/Grid");          
        // The template itself is never moved or activated here. InitPayItem and ShowPayProductList
        // instantiate copies of it and activate those.
        ITemPrefab = transform.FindChild("CZ/Scroll View/Item_CZ").gameObject;   
    }

    protected override void OnStart()
    {
        base.OnStart();
        StartCoroutine(StartIEnumerator());
    }

    /// <summary>
    /// Runs as a coroutine so it can wait for a list request before building the grid.
    /// EventDelegate.Set replaces any handler registered earlier on the close button.
    /// </summary>
    IEnumerator StartIEnumerator()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnClick_Close);
        UpdateMyMoney();

        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_List_Denomination"), -1);

        // Each pay way has its own cached list and way value, and yield return StartCoroutine
        // waits for the nested request to finish. If that request fails, the list stays empty, no
        // entries are built, and the next opening requests it again.
        switch (PayConfigInfo.SelectPayWay)
        {
            case PAYBYWAY.ALIPAY:
                if(PayConfigInfo.PayItemListByAlipay.Count == 0)
                {
                    yield return StartCoroutine(SendRequiredPayMoneyList(PayConfigInfo.PayItemListByAlipay, "4"));
                }
                InitPayItem(PayConfigInfo.PayItemListByAlipay);
                break;          
            case PAYBYWAY.WEIXIN:
                if(PayConfigInfo.PayItemListByWX.Count == 0)
                {
                    yield return StartCoroutine(SendRequiredPayMoneyList(PayConfigInfo.PayItemListByWX, "17"));
                }
                InitPayItem(PayConfigInfo.PayItemListByWX);
                break;
            case PAYBYWAY.YeePay:
                if(PayConfigInfo.PayItemListByBankUnion.Count == 0)
                {
                    yield return StartCoroutine(SendRequiredPayMoneyList(PayConfigInfo.PayItemListByBankUnion, "9"));
                }
                InitPayItem(PayConfigInfo.PayItemListByBankUnion);
                break;
            //IOS充值请求充值列表
            case PAYBYWAY.APPSTOREPAY:
                if(PayConfigInfo.PayMoneyValueInfoList.Count == 0)
                {
                    yield return StartCoroutine(GetIOSMoneyValueList());
                }
                ShowPayProductList();    
                break;
            default:
                break; 
        }
        // Hides the waiting message for every pay way, including the default case, which builds
        // nothing.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);    
    }

    public void UpdateMyMoney()
    {
        UILb_MyMoney.text = GameManager.Instance.myUserInfo.iMoney.ToString();
    }

    void OnClick_Close()
    {
        TSingleton<UIManager>.Instance.HidePanel(PanelID);  
    }

    /// <summary>
    /// Builds one entry per PayItem in list order. The name label shows Wallet times 100, so Wallet
    /// 5 shows "500游戏币". The value label shows Value unchanged.
    /// </summary>
    void InitPayItem(List<PayItem> listRef)
    {
        for(int a = 0; a < listRef.Count; a++)
        {
            GameObject ClonedBtn = Instantiate(ITemPrefab) as GameObject;
            ClonedBtn.gameObject.SetActive(true);
            // Assigning parent keeps the world transform, so local position and scale are reset
            // right after it.
            ClonedBtn.transform.parent = Grid;
            ClonedBtn.transform.localPosition = Vector3.zero;
            ClonedBtn.transform.localScale = Vector3.one;

            UILabel labelName = ClonedBtn.transform.FindChild("Label_Name").GetComponent<UILabel>();
            UILabel labelMoney = ClonedBtn.transform.FindChild("Label_Value").GetComponent<UILabel>();

            labelName.text = (listRef[a].Wallet * 100).ToString() + "游戏币";//测试(Wallet == 1得到100金币) 
            labelMoney.text = listRef[a].Value.ToString();
            UICZItem cZItem = ClonedBtn.transform.FindChild("Button_Buy").GetComponent<UICZItem>();

            // Only ID is set, so ValueItemInfo stays null on these entries. The App Store entries,
            // which need it, are built by ShowPayProductList.
            cZItem.ID = listRef[a].ID;
        }
        
        // Entries are created at the same spot; Reposition on the grid lays them out after all are
        // added.
        UIGrid uiGrid = Grid.GetComponent<UIGrid>();
        uiGrid.Reposition();
    }

    /// <summary>
    /// Fetches the App Store packs for GameManager's AreaID, with a dt timestamp, and appends one
    /// PayMoneyValueInfo per element of data to the shared list. ID, Wallet and Value go through
    /// ToString and Int32.Parse, so they may arrive as JSON numbers or numeric strings. A
    /// non-numeric value throws and stops the loop, keeping the entries already added.
    /// </summary>
    IEnumerator GetIOSMoneyValueList()
    {
        List<Parameter> param = new List<Parameter>();
        
        param.Add(new Parameter("areaId", GameManager.Instance.AreaID.ToString()));
        param.Add(new Parameter("dt", DateTime.Now.ToString("yyyyMMddHHmmssffff")));
       
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/ApplePay_Money.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("  请求充值面值列表 webUrl:" + webUrl);

        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg); 
        
        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Failure") + "！error:" + www.error, 0.5f) ;
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr);
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();
            if (code.Equals("1000"))
            {
                string data =  jd["data"].ToString();
                Debug.Log("  data:" + data);
                for (int i = 0; i < jd["data"].Count; i++)
                {   
                    PayMoneyValueInfo payInfo = new PayMoneyValueInfo();   
                    payInfo.ID = Int32.Parse(jd["data"][i]["ID"].ToString());
                    // The product id is a fixed prefix with the pack ID appended, so ID 3 gives
                    // "com.lorvetro.jjhall3".
                    payInfo.ProductID = "com.lorvetro.jjhall" + payInfo.ID;
                    int walletMoney = Int32.Parse(jd["data"][i]["Wallet"].ToString());
                    // ProductName is Wallet times 100 followed by the money name, the same text
                    // ShowPayProductList puts on the label.
                    payInfo.ProductName = (walletMoney * 100).ToString() + CommonManager.GetMoneyName();                    
                    int value = Int32.Parse(jd["data"][i]["Value"].ToString());
                    payInfo.Wallet =walletMoney;
                    payInfo.MoneyValue = Int32.Parse(value.ToString());
                    PayConfigInfo.PayMoneyValueInfoList.Add(payInfo);                    
                }                                           
            }
        }
    }

    /// <summary>
    /// Sorts the shared list in place with the default comparer, so PayMoneyValueInfo must be
    /// comparable or Sort throws InvalidOperationException. Clones are named item_0, item_1 and so
    /// on, in sorted order.
    /// </summary>
    void ShowPayProductList()
    {
        PayConfigInfo.PayMoneyValueInfoList.Sort();
        Debug.LogError("PayMoneyValueInfoList.Count " + PayConfigInfo.PayMoneyValueInfoList.Count);        
        for(int a = 0; a < PayConfigInfo.PayMoneyValueInfoList.Count; a++)
        {
            GameObject g = Instantiate(ITemPrefab) as GameObject;
            g.transform.parent = Grid;
            g.name = "item_" + a;
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;
            g.SetActive(true);
            UILabel labelName = g.transform.FindChild("Label_Name").GetComponent<UILabel>();
            UILabel labelMoney = g.transform.FindChild("Label_Value").GetComponent<UILabel>();

            labelName.text = (PayConfigInfo.PayMoneyValueInfoList[a].Wallet * 100).ToString() + CommonManager.GetMoneyName();//测试(Wallet == 1得到100金币) 
            labelMoney.text = PayConfigInfo.PayMoneyValueInfoList[a].MoneyValue.ToString();
            UICZItem cZItem = g.transform.FindChild("Button_Buy").GetComponent<UICZItem>();
            
            // Both the info object and its ID are copied, because SendApplePay reads
            // ValueItemInfo.ID rather than ID.
            cZItem.ValueItemInfo = PayConfigInfo.PayMoneyValueInfoList[a];
            cZItem.ID = PayConfigInfo.PayMoneyValueInfoList[a].ID;
        }
        
        UIGrid uiGrid = Grid.GetComponent<UIGrid>();
        uiGrid.Reposition();
    }    

    /// <summary>
    /// Appends to the list passed in, one of the static PayConfigInfo lists, so the results persist
    /// across panel openings. The area id here comes from ConfigInfo rather than GameManager. ID,
    /// Value and Wallet use LitJson's explicit int casts, which need JSON integers, so a string
    /// value throws.
    /// </summary>
    IEnumerator SendRequiredPayMoneyList(List<PayItem> listRef, string payWay)
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID.ToString() ));
        param.Add(new Parameter("way",payWay));
        //参数目前支付宝为(way = 4) 微信(way = 17) 银联(way = 9)
        string webUrl = ConfigInfo.WEB_SERVICE_URL+ "/Pay_Money.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("发送请求充值面额 webUrl:" + webUrl);
        // Spaces are stripped after the URL is logged, so the log shows the unstripped form.
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Amount_Failure"), 0.5f) ; //请求充值面额失败
        }
        else
        {
            string dataStr = www.text;
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();                
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code +  "  list==");
            
            if (code.Equals("1000"))
            {
                for (int i = 0; i < jd["data"].Count; i++)
                {                   
                    PayItem item = new PayItem();
                    item.ID = (int)jd["data"][i]["ID"];
                    item.Value = (int)jd["data"][i]["Value"];
                    item.Wallet = (int)jd["data"][i]["Wallet"];
                    listRef.Add(item);
                    Debug.Log("PayItem:  ID:" + item.ID + "  Value:" + item.Value + "  Wallet:" + item.Wallet);
                }
            }
            else
            {
                // On a non-"1000" code nothing is added, so the list stays empty and the caller
                // builds no entries.
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Amount_Error") + ":" + msg, 0.5f);    //请求充值面额错误
            }
        }
    }
}
