// The car-logo wheel's message box: a note that closes by itself, or a box with a confirm button (GameMainView_12200100.ShowSelectPrize).
namespace Game_12200100
{
    public class CommonMonoMgr
    {
        private static CommonMonoMgr instance;

        public static CommonMonoMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonMonoMgr();
                }
                return instance;
            }
        }

        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm, float showingTime)
        {
            if (null == confirmEvent)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(msg, showingTime);
                return;
            }
            TSingleton<UIManager>.Instance.ShowNotifyMessage(msg, confirmEvent, isOnlyConfirm);
        }
    }
}
