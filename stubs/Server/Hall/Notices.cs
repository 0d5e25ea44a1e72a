// Stand-in for the game's broadcast server: a notice pushed to everyone logged in (CNotifyNotificationMsg), which the
// hall scrolls across its notice bar (NotifyManager, UINotifyPanel).
using System.Text;
using System.Threading;
using ComDef;

namespace Server
{
	public static class Notices
	{
		static int lastId;

		/// Sends the notice to every account logged in on the hall; returns how many got it.
		public static int Push(HallServer hall, string text)
		{
			byte[] content = Encoding.UTF8.GetBytes(text);
			byte[] body = new Writer().Int(Interlocked.Increment(ref lastId)).Int(CommonManager.DateTimeToStamp()).Byte(0)
				.Short(content.Length).Bytes(content).ToArray();
			int n = 0;
			foreach (Session s in hall.Sessions)
				if (s.Account != null) { s.Send((int)E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_NOTIFICATION, body, (ushort)E_EntityFE.FE_BROADCAST_SVR, type: E_MSG_TYPE.Notify); n++; }
			return n;
		}
	}
}
