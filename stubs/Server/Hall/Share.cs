// Stand-in for the game's web API: the share link of the player's area and agent (API/get_extend_link/, parameters
// as name/value/ path segments), which NetController.GetShareData keeps for the share panel.
using System.Collections.Specialized;
using LitJson;

namespace Server
{
	public sealed class Share : IWebPart
	{
		public const string Title = "一起来玩";

		public void Register(WebServer web)
		{
			web.On("API/get_extend_link/", q => Link(web, q));
		}

		/// The page the link points at for that area and agent.
		public static string Page(WebServer web, string area, string agent)
		{
			return "http://127.0.0.1:" + web.Port + "/share/" + area + "/" + agent;
		}

		static string Link(WebServer web, NameValueCollection q)
		{
			JsonData jd = new JsonData();
			if (string.IsNullOrEmpty(q["areaid"]) || string.IsNullOrEmpty(q["agentid"]))
			{
				jd["retcode"] = 1;
				jd["msg"] = "missing areaid or agentid";
				return jd.ToJson();
			}
			jd["retcode"] = 0;
			jd["msg"] = "success";
			jd["title"] = Title;
			jd["desc"] = "好友邀请你来游戏大厅";
			jd["imglink"] = "";
			jd["weblink"] = Page(web, q["areaid"], q["agentid"]);
			return jd.ToJson();
		}
	}
}
