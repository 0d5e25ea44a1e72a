/*
 * One row of the notice panel, holding either an image notice or a word notice that the panel
 * assigns. An image row downloads its picture from the web asset path plus the notice's image URL;
 * clicking it opens the notice's web link if one is set. A word row shows the title and date.
 * Clicking a word row fetches the detail from the web service, strips tags, and swaps the panel's
 * word list for the detail label. IsLoading allows only one detail request per row at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;

public class UINoticeItem : MonoBehaviour 
{
	public UITexture UITexture_Image;
	public UILabel UILbl_Title;
	public UILabel UILbl_Time;
	public ImageNotice TheImageNotice;
	public WordNotice TheWordNotice;
	
	[HideInInspector]
	public UINotice NoticeManager;
	
    private bool IsLoading = false;
    void Awake()
    {
		// Awake runs as soon as the clone is instantiated, before the panel assigns any notice
		// data.
		UITexture_Image = transform.FindChild("ImageAD").GetComponent<UITexture>();
    }

    void Start()
    {
        
    }
	
	public IEnumerator ShowImageNotice()
	{
		if(UITexture_Image != null)
		{
			WWW www = new WWW(CommonManager.WebAssetbundlePath() + TheImageNotice.PhoneImgUrl);
			yield return www;
			
			// If the download fails, the texture is left as it was.
			if(www.error != null)
			{
				yield break;
			}
			UITexture_Image.mainTexture = www.texture;
			UITexture_Image.MakePixelPerfect();
		}
	}
	public void ShowWordNotice()
	{
		UILbl_Title.text = TheWordNotice.Title;
		DateTime newTime;
		// A date string that parses is shown as year-month-day only; one that does not parse is
		// shown unchanged.
		if(DateTime.TryParse(TheWordNotice.Date,out newTime))
		{
			UILbl_Time.text = newTime.ToString("yyyy-MM-dd");
		}
		else
		{
			UILbl_Time.text = TheWordNotice.Date;
		}
	}
    private void OnClick()
    {
		// The image notice is checked first, so word data is ignored when both are set; an image
		// notice with an empty link does nothing on click.
		if(TheImageNotice != null)
		{
			if(!string.IsNullOrEmpty(TheImageNotice.WebUrl))
			{
				Application.OpenURL(TheImageNotice.WebUrl);
				return;
			}
		}
		else if(TheWordNotice != null)
		{
			if(!IsLoading)
			{
				IsLoading = true;
				StartCoroutine(GetNoticeDetail());
			}
		}
    }
	IEnumerator GetNoticeDetail()
	{
		List<Parameter> param = new List<Parameter>();
		param.Add(new Parameter("areaId", ConfigInfo.AreaID.ToString()));
		param.Add(new Parameter("nId", TheWordNotice.ID.ToString()));
		
		string webUrl = ConfigInfo.WEB_SERVICE_URL + "/News_Detailed.britetro?" + ParameterUtils.GetParamesQuery(param);
		Debug.Log("  请求公告的详细内容 webUrl:" + webUrl);
		// Spaces are removed from the whole finished URL, including any inside parameter values.
		webUrl = webUrl.Replace(" ", string.Empty);
		
		WWW www = new WWW(webUrl);
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
		{
		}
		else
		{
			string dataStr = www.text;
			Debug.Log("  @@@@@@@@@ dataStr:" + dataStr);
			JsonData jd = JsonMapper.ToObject(dataStr);
			string code = jd["code"].ToString();
			// Only code "1000" changes the panel; any other code, or a request error, leaves the
			// word list showing.
			if(code.Equals("1000"))
			{
				NoticeManager.Parent_WordNotice.gameObject.SetActive(false);
				NoticeManager.UILbl_WordNoticeDetail.gameObject.SetActive(true);
				
				string content = jd["data"]["Content"].ToString();
				// The pattern removes everything between angle brackets, both opening and closing
				// tags; then four named entities are replaced with their characters.
				const string regexstr = @"</?[^>]*>"; 
				content = Regex.Replace(content,regexstr,string.Empty);
				content = Regex.Replace(content,"&nbsp;"," ").Replace("&mdash;","—").Replace("&ldquo;","“").Replace("&rdquo;","”");
				NoticeManager.UILbl_WordNoticeDetail.text = content;
				
				NoticeManager.UIBtn_Return.gameObject.SetActive(true);
			}
		}
		// Cleared on both the error and success paths so that the row can be clicked again.
		IsLoading = false;
	}
}
