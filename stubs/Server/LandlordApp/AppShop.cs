// Stand-in for the landlord app's web site (ConfigInfo.WEB_SERVER_URL, which the Player maps to the server stand-in's web
// site): the shop's item list as UIShop_100003300 reads it, <item> elements of propid, price, propname, moneyType, presentGold ...
using System.Collections.Specialized;
using System.Xml.Linq;

namespace Server.LandlordApp
{
	public sealed class AppShop : IWebPart
	{
		/// The app's gold packs (UIShopItem_100003300's props 201-204): the gold each gives; each costs a yuanbao a thousand.
		public static readonly int[] Gold = { 6000, 15000, 40000, 300000 };

		public void Register(WebServer web) { web.On("Phone/Prop/prop.xml", List); }

		static string List(NameValueCollection query)
		{
			XElement root = new XElement("root");
			for (int i = 0; i < Gold.Length; i++)
			{
				int price = Gold[i] / 1000;
				root.Add(new XElement("item",
					new XElement("propid", 201 + i), new XElement("version", 1), new XElement("price", price), new XElement("vipprice", price),
					new XElement("propname", Gold[i] + "金币"), new XElement("moneyType", 1), new XElement("intro", price + "元宝换" + Gold[i] + "金币"),
					new XElement("proptype", 0), new XElement("presentGold", Gold[i])));
			}
			return root.ToString();
		}
	}
}
