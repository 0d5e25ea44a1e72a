// Stand-in for the game's pay service: the denominations, and orders and payment checks that always answer unpaid
// (nothing here takes a payment, so nothing is ever paid).
using System.Collections.Specialized;
using ComDef;

namespace Server
{
	public sealed class Pay : IWebPart, IHallPart
	{
		/// The result of a payment check: the order is not paid.
		public const short Unpaid = -105;

		/// What an order request answers: not paid.
		public const string UnpaidText = "未支付";

		public void Register(WebServer web)
		{
			web.On("Pay/request_denomination/", Denominations);
			web.On("Pay/create_pay_order/", Order);
		}

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CHANGE_PayMent, Check);
		}

		/// The amounts on sale: mid, title, coins, coins given on top, price.
		static string Denominations(NameValueCollection query)
		{
			return "{\"retcode\":0,\"msg\":\"succeed\",\"data\":["
				+ "{\"mid\":1,\"title\":\"10000\",\"number\":10000,\"getnum\":0,\"money\":1},"
				+ "{\"mid\":2,\"title\":\"60000\",\"number\":60000,\"getnum\":6000,\"money\":6}]}";
		}

		static string Order(NameValueCollection query)
		{
			return "{\"retcode\":1,\"retmsg\":\"" + UnpaidText + "\"}";
		}

		/// CReqCheckPaymentMsgPara: the order is never paid; the balances stay (CRspCheckPaymentMsgPara).
		static void Check(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			Account a = s.Hall.Server.Accounts.Find(b.Int());
			s.Send((int)E_MSG_ID.MSG_ID_CHANGE_PayMent, new Writer().Int(34).Short(Unpaid).Int(a == null ? 0 : a.Uin)
				.Long(a == null ? 0 : a.Bank).Long(0).Long(a == null ? 0 : a.Money).ToArray());
		}
	}
}
