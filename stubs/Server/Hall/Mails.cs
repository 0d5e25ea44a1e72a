// Stand-in for the game's mail server (broadcast server): the mail list page by page, one mail's detail (which
// marks it read), and the client's receipt of a pushed mail.
using System.Collections.Generic;
using System.Text;
using ComDef;

namespace Server
{
	public sealed class Mails : IHallPart
	{
		/// The detail of a mail the account doesn't hold (UIMailPanel drops the row on it).
		public const short NoSuchMail = -70;

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_LIST, List);
			hall.On(E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_DETAIL, Detail);
			hall.On(E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_EMAIL, (s, r) => { });
			Account demo = hall.Server.Accounts.Find("demo");
			if (demo != null && demo.Mails.Count == 0)
				demo.Mails.Add(new Mail { Id = 1, Title = "欢迎", Text = "欢迎来到游戏大厅！" });
		}

		// CReqQueryEmailMsgPara: uin, area, type, day range, page (from 1), page size.
		static void List(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int(); b.Short(); b.Byte(); b.Short();
			int page = b.Short(), size = b.Short();
			List<Mail> all = s.Account == null ? new List<Mail>() : s.Account.Mails;
			int from = System.Math.Max(0, (page - 1) * size);
			int n = System.Math.Max(0, System.Math.Min(size, all.Count - from));
			Writer w = new Writer().Short(0).Int(all.Count).Short(n);
			for (int i = from; i < from + n; i++)
			{
				byte[] title = Encoding.UTF8.GetBytes(all[i].Title ?? "");
				w.Int(all[i].Id).Int(all[i].Time).Byte(all[i].Read ? 1 : 0).Short(title.Length).Bytes(title);
			}
			s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_LIST, w.ToArray());
		}

		// CReqGetEmailDetailMsgPara: uin, area, mail id.
		static void Detail(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int(); b.Short();
			int id = b.Int();
			Mail mail = s.Account == null ? null : s.Account.Mails.Find(m => m.Id == id);
			if (mail == null)
			{
				s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_DETAIL, new Writer().Short(NoSuchMail).Int(id).Int(0).Byte(0).Short(0).Short(0).ToArray());
				return;
			}
			mail.Read = true;
			byte[] title = Encoding.UTF8.GetBytes(mail.Title ?? "");
			byte[] text = Encoding.UTF8.GetBytes(mail.Text ?? "");
			s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_DETAIL, new Writer().Short(0).Int(mail.Id).Int(mail.Time).Byte(1)
				.Short(title.Length).Bytes(title).Short(text.Length).Bytes(text).ToArray());
		}
	}
}
