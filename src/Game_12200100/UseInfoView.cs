// The car-logo wheel's own-player panel: name and the shown balance, which the view lowers by bets and raises by wins (GameMainView_12200100).
using UnityEngine;

namespace Game_12200100
{
    public class UseInfoView : MonoBehaviour
    {
        /// <summary>
        /// Found the first time by searching the scene, then cached; OnDestroy clears it, so the
        /// next lookup searches again.
        /// </summary>
        private static UseInfoView instance;

        public static UseInfoView Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType(typeof(UseInfoView)) as UseInfoView;
                }
                return instance;
            }
        }

        public UILabel Label_Name;
        public UILabel Label_Money;

        /// <summary>
        /// 游戏中显示的金币
        /// </summary>
        [System.NonSerialized]
        public long GameTempMoney;

        public void ResLoad()
        {
            // The account balance is copied once; after that the label shows GameTempMoney, which
            // may differ from the account until ResLoad runs again.
            GameTempMoney = CommonBase._MyUserInfo.iMoney;
            OnUpdateUserInfo();
        }

        public void OnUpdateUserInfo()
        {
            OnUpdateUserInfo(CommonBase._MyUserInfo);
        }

        public void OnUpdateUserInfo(SUserBaseInfo userInfo)
        {
            // The name comes from the given user info, but the money shown always comes from
            // GameTempMoney.
            Label_Name.text = userInfo.szNickName;
            Label_Money.text = GameTempMoney.ToString();
        }

        public void OnUpdateUserInfo(long money)
        {
            Label_Money.text = GameTempMoney.ToString();
        }

        void OnDestroy()
        {
            instance = null;
        }
    }
}
