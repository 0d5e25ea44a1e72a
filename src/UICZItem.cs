/*
 * Handles one buy button in the top-up list. A click asks the web service to create an order for
 * the pay way currently selected in PayConfigInfo. Each pay way has its own coroutine: it builds a
 * query from the user id and a pack id, waits for the WWW reply, and reads a JSON object whose
 * code "1000" counts as success. On success it stores the order id and sets a flag, both held in
 * static PayConfigInfo fields and so shared by every item. When the app later regains focus with
 * that flag set, a second coroutine asks the service whether the stored order is done and shows
 * the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class UICZItem : MonoBehaviour
{
    /// <summary>
    /// Pack id sent as mId by every order coroutine except SendApplePay. UICZList assigns it on
    /// each cloned button.
    /// </summary>
    public int ID;
    public UIButton UIBtn_OnPay;
    
    /// <summary>
    /// UICZList sets this only for App Store entries, and SendApplePay reads its ID, so on that
    /// path it must be assigned before a click. NonSerialized stops Unity from saving it with the
    /// object.
    /// </summary>
    [NonSerialized]
    public PayMoneyValueInfo ValueItemInfo;

    void Start()
    {
        // If the inspector leaves the button unset, no click handler is registered.
        // EventDelegate.Set replaces existing onClick delegates rather than adding to them.
        if (UIBtn_OnPay != null)
        {
            EventDelegate.Set(UIBtn_OnPay.onClick, OnClickPay);   
        }   
    }

    void OnClickPay()
    {
        // Dispatches on the statically stored pay way, and any other value does nothing. Each
        // request runs as a coroutine on this item, so it stops if this GameObject is destroyed or
        // deactivated mid-request.
        switch (PayConfigInfo.SelectPayWay)
        {
            case PAYBYWAY.ALIPAY:
                StartCoroutine(SendRequiredCreateOrderByAlipay());               
                break;
            case PAYBYWAY.WEIXIN:
                StartCoroutine(SendRequiredCreateOrderByWX());               
                break;
            case PAYBYWAY.YeePay:
                StartCoroutine(SG_SendRequiredCreateOrderByBankUnion());               
                break;
            case PAYBYWAY.APPSTOREPAY:
                StartCoroutine(SendApplePay()); 
                break;
            default:
                break;
        }        
    }

    /// <summary>
    /// Requests an order with payType "11". On code "1000", data is split on '|' into order id and
    /// order info, the id is stored and isChange2Pay is set. For example, data "A|B" gives
    /// Current_orderId "A".
    /// </summary>
    IEnumerator SG_SendRequiredCreateOrderByBankUnion()
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", GameManager.Instance.myUserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mId", this.ID.ToString()));
        param.Add(new Parameter("pId",  "1"));
        param.Add(new Parameter("payType", "11"));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/SGWechatPay_CreateOrder.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("发送请求下单 " + webUrl);
        // Shows a waiting message with -1 as its duration argument. It is hidden as soon as the
        // reply arrives, before the result is read.
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"), -1);

        // Strips spaces from the whole URL, parameter values included, before the request is made.
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        // Yielding the WWW suspends the coroutine until the download finishes or fails.
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f); //请求下单失败
        }
        else
        { 
            string dataStr = www.text;
            // LitJson's string indexer throws when a key is missing, so a reply without code or
            // msg ends the coroutine here.
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();                
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr);            
           
            if (code.Equals("1000"))
            {
                // data must contain at least one '|'; otherwise data[1] is out of range and throws
                // before the flag is set.
                string[] data = jd["data"].ToString().Split('|');
                PayConfigInfo.Current_orderId = data[0];  
                string orderInfo = data[1];
                // Setting this flag is what lets OnApplicationFocus start the order query when the
                // player returns to the app.
                PayConfigInfo.isChange2Pay = true;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + ":" + msg, 0.5f);  //发送下单请求失败
            }            
        }
    }

    /// <summary>
    /// Uses the same request shape as the bank union coroutine but with payType "2". On success the
    /// order info part is passed to JavaManager.PayByAlipayFromWeb, and then the flag is set.
    /// </summary>
    IEnumerator SendRequiredCreateOrderByAlipay()
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", GameManager.Instance.myUserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mId", this.ID.ToString()));
        param.Add(new Parameter("pId",  "1"));
        param.Add(new Parameter("payType", "2"));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/SGWechatPay_CreateOrder.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"), -1); 
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
     
        }
        else
        { 
            string dataStr = www.text;
            // Removes every "//" sequence from the raw reply before parsing, which also changes
            // any "//" inside string values such as URLs.
            dataStr = dataStr.Replace("//", string.Empty);
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();                
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr +  "code == " + code);            
           
            if (code.Equals("1000"))
            {
                string[] data = jd["data"].ToString().Split('|');
                PayConfigInfo.Current_orderId = data[0];   
                string orderInfo = data[1];
                JavaManager.Instance.PayByAlipayFromWeb(orderInfo);
                PayConfigInfo.isChange2Pay = true;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + ":" + msg, 0.5f);  //发送下单请求失败
            }            
        }
    }

    /// <summary>
    /// Calls a separate endpoint with only uId and mId. On success, data is read as a JSON object
    /// whose appid, noncestr, package, partnerid, prepayid, timestamp, sign and orderNo fields all
    /// go to JavaManager.PayByWeixin.
    /// </summary>
    IEnumerator SendRequiredCreateOrderByWX()
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", GameManager.Instance.myUserInfo.uiUserID.ToString() ));
        param.Add(new Parameter("mId", this.ID.ToString() ));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/WechatPay_CreateOrder.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"), -1);

        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f); //请求下单失败
        }
        else
        {  
            string dataStr = www.text;
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();                 
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code);
           
            if (code.Equals("1000"))
            {
                string data =  jd["data"].ToString();
                // Each of these keys must exist in data, or the indexer throws and neither the
                // order id nor the flag is set.
                string appid = jd["data"]["appid"].ToString();
                string noncestr = jd["data"]["noncestr"].ToString();
                string package = jd["data"]["package"].ToString();
                string partnerid = jd["data"]["partnerid"].ToString();
                string prepayid = jd["data"]["prepayid"].ToString();
                string timestamp = jd["data"]["timestamp"].ToString();
                string sign = jd["data"]["sign"].ToString();
                string orderNo = jd["data"]["orderNo"].ToString();
                // The order id is stored before the native call so the later query can use it.
                PayConfigInfo.Current_orderId = orderNo;

                Debug.Log("  |" + appid + "  |" + noncestr + "  |" + package + "  |" + partnerid + "  |" + timestamp  + "  |" + sign + "  |" + orderNo);

                JavaManager.Instance.PayByWeixin(appid, noncestr, package, partnerid, prepayid, timestamp, sign, orderNo);
                PayConfigInfo.isChange2Pay = true;               
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + ":" + msg, 0.5f);  //发送下单请求失败
            }            
        }
    }

    /// <summary>
    /// Sends ValueItemInfo.ID instead of ID and adds dt, the local time as yyyyMMddHHmmssffff, an
    /// 18-digit string that differs between calls. Unlike the other paths, spaces are not stripped
    /// from this URL.
    /// </summary>
    IEnumerator SendApplePay()
    {
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("uId", GameManager.Instance.myUserInfo.uiUserID.ToString() ));
        param.Add(new Parameter("mId", this.ValueItemInfo.ID.ToString()));
        param.Add(new Parameter("dt", DateTime.Now.ToString("yyyyMMddHHmmssffff")));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/ApplePay_CreateOrder.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("  请求充值面值列表 webUrl:" + webUrl);

        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);    

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Failure_Check_Network"), 0.5f) ;
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr);
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();
            // On code "1000", data is read as the order id. Otherwise the server's msg is shown as
            // is, with no localized prefix.
            if (code.Equals("1000"))
            {
                //返回订单ID
                string orderID = jd["data"].ToString();
                string postUrl = ConfigInfo.WEB_SERVICE_URL + "/ApplePay_Receipt.britetro";
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(msg, 0.5f);
            }
        }
    }

    /// <summary>
    /// Waits one second, then queries Current_orderId. On code "1000", data.IsDone must be a JSON
    /// boolean for the cast to succeed: true shows Pay_Success and false shows Pay_Finish.
    /// </summary>
    IEnumerator SendRequiredQueryOrder()
    {
        yield return new WaitForSeconds(1.0f);

        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("orderno", PayConfigInfo.Current_orderId));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "/Pay_QueryOrder.britetro?" + ParameterUtils.GetParamesQuery(param);
        Debug.Log("发送请求验证订单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Validation_Pay"), -1); 
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Validation_Order_Failure"), 0.5f);   //验证订单失败
        }
        else
        { 
            string dataStr = www.text;
            JsonData jd  = JsonMapper.ToObject(dataStr);
            string code = jd["code"].ToString();
            string msg  = jd["msg"].ToString();                
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code);
           
            if (code.Equals("1000"))
            {
                string data =  jd["data"].ToString();              
                bool IsDone = (bool)jd["data"]["IsDone"];
                if(IsDone)
                {
                     TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pay_Success"), 0.5f);
                }else{
                     TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pay_Finish"), 0.5f);     //暂未到账
                }                
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Validation_Order_Failure") + ":" + msg, 0.5f);  //发送验证订单失败
            }            
        }

        // The waiting message is hidden here, after either branch. An exception while parsing
        // skips this line and leaves the message up.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);  
    }

    void Update()
    {

    }

	/// <summary>
	/// Unity calls this on every focus change of every active component, so it runs for every
	/// UICZItem. The static flag is cleared before the query starts, so only the first item to see
	/// the focus gain starts one, and later focus events start none until a new order sets the flag
	/// again.
	/// </summary>
	private void OnApplicationFocus(bool focusStatus) 
	{
        if(focusStatus && PayConfigInfo.isChange2Pay)
        {
            PayConfigInfo.isChange2Pay = false;
            StartCoroutine(SendRequiredQueryOrder());
        }	
	}   
}
