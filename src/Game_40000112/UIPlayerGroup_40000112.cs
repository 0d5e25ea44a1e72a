/*
 * Drives one seat's player panel in a multi-seat fish-shooting table, and the same code runs for
 * the local player and for others, with IsMyGroup choosing the differences. Init runs once per
 * seat and hides the panel; ShowUserInfo fills it when a player sits down; Update then runs timers
 * each frame, aims the gun at a locked fish and clears a lost lock. ShotGun charges the shot,
 * takes a bullet from the shared pool, records it in DicBullets and caps how many are on screen,
 * while AddMoneyAnimation and ShowMoney keep a three-slot queue of coin pop-ups. SetLockFish
 * builds a hidden clone of the target fish for the target box and works with every panel in
 * GameUIManager.PlayerGroups so that a fish locked by the local player shows only the local aim
 * pendant. Two small button scripts pass gun-switch clicks and press state on to the shared
 * GameUIManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

// 玩家显示框控制
// 部分并不是客户端自己的玩家

namespace Game_40000112
{
    /// <summary>
    /// There is one instance per seat, and the panels reach each other through
    /// GameUIManager_40000112.Instance.PlayerGroups and MyPlayerGroup, so changing lock or pendant
    /// visibility here also changes what other seats show.
    /// </summary>
    public class UIPlayerGroup_40000112 : MonoBehaviour
    {
        /// <summary>
        /// 枪闪光的全屏特效
        /// </summary>
        public GameObject Effect_Flash;
        /// <summary>
        /// 两倍枪
        /// </summary>
        public GameObject Obj_Gun_Two;
        /// <summary>
        /// 三倍枪
        /// </summary>
        public GameObject Obj_Gun_Three;
        /// <summary>
        /// 锁定的鱼目标
        /// </summary>
        public GameObject Obj_ShotTarget;
        /// <summary>
        /// 大奖特效
        /// </summary>
        public GameObject Obj_BigMoneyReward;
        /// <summary>
        /// 小奖特效
        /// </summary>
        public GameObject Obj_SmallMoneyReward;
        /// <summary>
        /// 显示的等级经验
        /// </summary>
        public GameObject Obj_EXPLevelGroup;
        /// <summary>
        /// 升级动画
        /// </summary>
        public GameObject Obj_UpEXPLevelAni;
        /// <summary>
        /// 枪的父节点
        /// </summary>
        public Transform Parent_Gun;
        /// <summary>
        /// 子弹出口节点
        /// </summary>
        public Transform Trans_BulletPosition;
        /// <summary>
        /// 炮台转点
        /// </summary>
        public Transform Trans_Center;
        /// <summary>
        /// 炮爆炸特效
        /// </summary>
        public UISpriteAnimation UISpriteAni_Boom;
        /// <summary>
        /// ShotGun plays this muzzle animation for the three-barrel gun, and UISpriteAni_Boom for
        /// the two-barrel gun.
        /// </summary>
        public UISpriteAnimation UISpriteAni_Boom2;
        /// <summary>
        /// 经验条
        /// </summary>
        public UISlider UISlider_Exp;
        /// <summary>
        /// 经验等级
        /// </summary>
        public UILabel UILbl_ExpLevel;
        /// <summary>
        /// 经验百分比
        /// </summary>
        public UILabel UILbl_ExpLevelPercent;
        /// <summary>
        /// 墩子特效节点
        /// </summary>
        public Transform Trans_Aim;
        /// <summary>
        /// 炮筒等级
        /// </summary>
        public UILabel UILbl_GunLevel;
        /// <summary>
        /// 昵称
        /// </summary>
        public UILabel UILbl_NickName;
        /// <summary>
        /// 分数
        /// </summary>
        public UILabel UILbl_LeftBullet;
        /// <summary>
        /// 小额金币奖励
        /// </summary>
        public UILabel UILbl_SmallMoneyReward;
        /// <summary>
        /// 大额金币奖励
        /// </summary>
        public UILabel UILbl_BigMoneyReward;
        /// <summary>
        /// Shows the seat number under the aim pendant. For iDeskStation 2 the local player's panel
        /// shows "03" and another player's panel shows "3".
        /// </summary>
        public UILabel UILbl_Aim;
        /// <summary>
        /// 二倍炮的cos
        /// </summary>
        public UISprite UISprite_GunTwo;
        /// <summary>
        /// 三倍炮的cos
        /// </summary>
        public UISprite UISprite_GunThree;
        /// <summary>
        /// 定屏倒计时
        /// </summary>
        public UILabel UILbl_DingCountTime;
        /// <summary>
        /// 能量炮时炮的颜色Sprite[UISprite](0非能量炮 1能量炮)
        /// </summary>
        public UISprite UISprite_Power;

        /// <summary>
        /// 此玩家是否是客户端自己的玩家
        /// </summary>
        [HideInInspector]
        public bool IsMyGroup = false;
        /// <summary>
        /// 跟随目标鱼
        /// </summary>
        [HideInInspector]
        public Fish_40000112 FollowTargetFish = null;
        /// <summary>
        /// 跟随目标鱼的克隆对象
        /// </summary>
        private GameObject FollowTargetCloneFishObj = null;
        /// <summary>
        /// 金币动画是一个队列，移动，存在节点
        /// </summary>
        public Transform[] Parent_MoneyAnimations;
        /// <summary>
        /// 金币动画队列内容
        /// </summary>
        [HideInInspector]
        public GameObject[] MoneyAnimations;
        /// <summary>
        /// 大小奖显示停留时间计时
        /// </summary>
        private float MoneyRewardTime = 0f;
        /// <summary>
        /// 客户端自己玩家显示框的闪光特效的背景特效停留时间
        /// </summary>
        private float MyFlashEffectTime = 0f;
        /// <summary>
        /// 加减分数为黑色或者红色
        /// </summary>
        private bool IsMoneyRed = false;
        /// <summary>
        /// 代表是不是能量炮，1是能量炮，0是正常炮
        /// </summary>
        private byte _PowerFlag = 0;
        /// <summary>
        /// 是否是正常炮
        /// </summary>
        public bool IsNormalFlag
        {
            // This is true only when _PowerFlag is exactly 0, so a flag of 2 counts as not normal
            // even though the PowerFlag setter gives it normal sprites. ChangeGunShoot refuses to
            // switch guns while this is false.
            get { return _PowerFlag == 0; }
        }
        // 0和3是上  1和4是中  2和5是下
        public int Direction;                       //炮台方位 与鱼的方向 是相反的 相加为6
        /// <summary>
        /// 炮台转点的本地坐标
        /// </summary>
        public Vector3 LocalTransCenterPos;

        /// <summary>
        /// 射击间隔时间
        /// </summary>
        private float ShotIntervalTime = 0f;

        [HideInInspector]
        public int HelJiQiRen_ID;
        // 底部UI为右下角按钮
        public ChangeGunShoot_40000112 rightbutton;
        // 底部UI为左下角按钮
        public ChangeGunShoot_40000112 leftbutton;

        /// <summary>
        /// UpDateUserInfo shows this only while the seat's money is above
        /// ConfigData.iTipBaoJiMoney, and HideAllUI turns it off.
        /// </summary>
        public GameObject BaoJi_Object;

        /// <summary>
        /// 对应的位置0~5
        /// </summary>
        private int _index;

        /// <summary>
        /// 锁定的鱼的预设克隆物的信息面板
        /// </summary>
        private UILabel label_target_fish_beilv;
        /// <summary>
        /// 连击动画
        /// </summary>
        private Transform trans_dounble_hit;
        /// <summary>
        /// 显示连击数
        /// </summary>
        private UILabel label_double_hit_count;
       /// <summary>
       /// ShowUserInfo replaces this with the server's data, and ChangeMoney then changes iMoney
       /// locally, for example for each shot fired.
       /// </summary>
       public SUserBaseInfo UserInfo = new SUserBaseInfo();

        /// <summary>
        /// key 为子弹ID
        /// </summary>
        [HideInInspector]
        public Dictionary<System.UInt16, Bullet_40000112> DicBullets = new Dictionary<ushort, Bullet_40000112>();

        /// <summary>
        /// 每3秒隐藏一次最下方的金币动画
        /// </summary>
        private float HideTime = 3f;
        /// <summary>
        /// 座椅位置下标
        /// </summary>
        public int index { get { return _index; } }

        // Use this for initialization
        void Start()
        {
            // The FishBeilv label is optional, and SetLockFish checks label_target_fish_beilv for
            // null. LianJi_Flash and its Label_Num child have no such check, so they must exist or
            // Start fails.
            Transform aim_fish_beilv = Obj_ShotTarget.transform.FindChild("FishBeilv");
            if (aim_fish_beilv != null)
            {
                label_target_fish_beilv = aim_fish_beilv.GetComponent<UILabel>();
            }
            trans_dounble_hit = transform.FindChild("LianJi_Flash");
            label_double_hit_count = trans_dounble_hit.FindChild("Label_Num").GetComponent<UILabel>();
            // The combo display stays hidden until DoubleHit turns it on.
            trans_dounble_hit.gameObject.SetActive(false);

            //可以不放在资源里，发布后添加组件
            this.gameObject.AddComponent<AssignDefaultFont>();
        }
        /// <summary>
        /// 初始化所有数据
        /// </summary>
        /// <param name="id">对应的位置0~5</param>
        public void Init(int id)
        {
            // The seat index picks the gold-box art by suffix, so id 3 uses sprite
            // "UI_PlayerGoldBox_3".
            _index = id;
            // Init has no null check for the serialized objects that HideAllUI touches, so all of
            // them must be assigned.
            HideAllUI();
            transform.FindChild("GoldBox").GetComponent<UISprite>().spriteName = "UI_PlayerGoldBox_" + id;
            //初始时，占位UI是隐藏的  首次收到玩家状态信息时，才会显示状态
            this.gameObject.SetActive(false);

            // 第一次初始化金币动画的队列数组
            MoneyAnimations = new GameObject[3];

            // The gun's pivot is turned into Parent_FirstUI local space once. Update measures
            // aiming angles from this cached point, not from the live pivot position.
            LocalTransCenterPos = GameUIManager_40000112.Instance.Parent_FirstUI.InverseTransformPoint(Trans_Center.position);
        }
        /// <summary>
        /// 隐藏界面上一些功能性特效
        /// </summary>
        private void HideAllUI()
        {
            // Resets the panel's effects to hidden. Both Init and ShowUserInfo call it, so a seat
            // taken over by a new player does not keep the last player's gun, target or reward
            // display.
            UISpriteAni_Boom.enabled = false;
            //对应发射时的光圈
            Effect_Flash.SetActive(false);
            //二倍枪  在本座椅显示框的下面，外观可以更换
            Obj_Gun_Two.SetActive(false);
            //三倍枪  在本座椅显示框的下面，外观可以更换
            Obj_Gun_Three.SetActive(false);
            //能量炮的颜色设置Sprite
            UISprite_Power.gameObject.SetActive(false);
            //锁定的鱼目标
            Obj_ShotTarget.SetActive(false);
            //墩头
            Trans_Aim.gameObject.SetActive(false);
            //中鱼奖励大数字
            Obj_BigMoneyReward.SetActive(false);
            //中鱼奖励小数字
            Obj_SmallMoneyReward.SetActive(false);
            //经验等级组
            Obj_EXPLevelGroup.SetActive(false);

            BaoJi_Object.SetActive(false);
        }

        private void OnEnable()
        {
            // This runs each time the panel becomes active, including when Init's SetActive(false)
            // is later undone.
            StartCoroutine(SetButtonOff());
        }
        /// <summary>
        /// 显示玩家自己的炮的底下的操作按钮是否开启
        /// </summary>
        /// <returns></returns>
        IEnumerator SetButtonOff()
        {
            // Waiting one physics step means IsMyGroup is read after anything else that ran in the
            // frame the panel was enabled, such as ShowUserInfo.
            yield return new WaitForFixedUpdate();
            // Only the local player's panel keeps its gun-switch buttons. The buttons may be
            // unassigned, so each is null-checked.
            if (!IsMyGroup)
            {
                Debug.LogError("被设置为空");
                if (rightbutton)
                {
                    rightbutton.gameObject.SetActive(false);
                }
                if (leftbutton)
                {
                    leftbutton.gameObject.SetActive(false);
                }
            }
            else
            {
                Debug.LogError("打开");
                if (rightbutton)
                {
                    rightbutton.gameObject.SetActive(true);
                }
                if (leftbutton)
                {
                    leftbutton.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 显示玩家信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="isMy"></param>
        public void ShowUserInfo(SUserBaseInfo userInfo, bool isMy)
        {
            //当界面上对应的座椅有玩家进入时，播报玩家的信息
            HideAllUI();

            // A new dictionary drops the bullet entries of the seat's previous player, so this
            // panel's screen cap in ShotGun starts again from zero.
            UserInfo = userInfo;
            DicBullets = new Dictionary<ushort, Bullet_40000112>();
            //可以在配置选取能使用的炮的基准  服务器会下发命令切换炮的级别
            if (GameManager_40000112.Instance.HasReceiveConfigData)
            {
                // The starting level is the first entry of nCannonLevelValList. A first
                // nCannonShowNumList value of 2 opens the two-barrel gun, and any other value
                // opens the three-barrel gun.
                UILbl_GunLevel.text = GameManager_40000112.Instance.ConfigData.nCannonLevelValList[0].ToString();

                //如果服务器给的配置中等于2，那么打开两倍炮  否则打开三倍炮
                if (GameManager_40000112.Instance.ConfigData.nCannonShowNumList[0] == 2)
                {
                    Obj_Gun_Two.SetActive(true);
                }
                else
                {
                    Obj_Gun_Three.SetActive(true);
                }
                ShowExpInfo();
            }
            //用于收到初始消息时修改玩家的状态来显示具体的玩家数据
            UpDateUserInfo();
            //显示玩家的呢称
            UILbl_NickName.text = GlobleConst.GetUserNickNameUnique(userInfo.szNickName);

            // Going through the PowerFlag property also resets the gun sprites. IsMyGroup and the
            // flash are cleared first, so only the isMy branch sets them again.
            PowerFlag = 0;
            MyFlashEffectTime = 0;
            IsMyGroup = false;
            Effect_Flash.SetActive(false);
            if (isMy)
            {
                //打开客户端自己的炮玩家界面时，闪光效果打开
                MyFlashEffectTime = 10f;
                IsMyGroup = true;
                Effect_Flash.SetActive(true);
                //对应玩家锁定的鱼坠子的颜色，玩家自己为绿色，其他为蓝色
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Green";
                UILbl_Aim.text = "0" + (UserInfo.iDeskStation + 1);
                // MoneyTeam is moved 20 units left of wherever it is now, and only for the local
                // player's panel.
                Transform transformTemp = transform.FindChild("MoneyTeam");
                if (transformTemp)
                {
                    transformTemp.localPosition = new Vector3(transformTemp.localPosition.x - 20, transformTemp.localPosition.y, transformTemp.localPosition.z);
                }
                // Returning here skips the blue pendant and the unpadded seat label that other
                // players get.
                return;
            }
            UILbl_Aim.text = (UserInfo.iDeskStation + 1).ToString();
            Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Blue";
        }
        /// <summary>
        /// 一些金钱或者事件触发之后，需要更改现实的数据
        /// </summary>
        public void UpDateUserInfo()
        {
            //金钱改变
            UILbl_LeftBullet.text = UserInfo.iMoney.ToString();

            //当前玩家的下面积累的分数获得一个显示爆机的图片 传进来的是分数
            if (UserInfo.iMoney > GameManager_40000112.Instance.ConfigData.iTipBaoJiMoney)
            {
                // The comparison is strictly greater. With a threshold of 1000, money of 1000
                // hides the marker and 1001 shows it.
                BaoJi_Object.SetActive(true);
            }
            else
                BaoJi_Object.SetActive(false);

            // 自己玩家同步结算界面的金币
            if (IsMyGroup && GameUIManager_40000112.Instance.UI_Settlement)
                GameUIManager_40000112.Instance.UI_Settlement.ReSetMyMoney(UserInfo.iMoney);
        }
        /// <summary>
        /// 服务器取发送了经验相关的命令，客户端玩家等级和经验信息
        /// </summary>
        public void ShowExpInfo()
        {
        }

        // Update is called once per frame
        void Update()
        {
            #region 不用头像框对话，避免显示问题，呼叫功能，发射子弹的金钱可以复用
            // HideTime counts down in seconds. AddMoneyAnimation sets it back to 3, so the bottom
            // coin pop-up is hidden 3 seconds after the last new one and then every 3 seconds
            // after that.
            if (HideTime > 0)
                HideTime -= Time.deltaTime;
            else
            {
                // The length and null checks let this run safely before Init has allocated the
                // queue and while slot 2 is empty.
                if (MoneyAnimations != null && MoneyAnimations.Length >= 3 && MoneyAnimations[2] != null)
                {
                    //最下方头像框的是消费动画，需要删除
                    MoneyAnimations[2].GetComponent<UIMoneyEffect_40000112>().HideObject();
                }
                //隐藏效果后重置时间为3秒  然后继续发送隐藏命令
                HideTime = 3f;
            }
            #endregion
            //锁定中
            if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanHit)
            {
                //创建一条克隆鱼  并且隐藏
                if (FollowTargetCloneFishObj == null)
                {
                    // SetLockFish only records a fish that cannot be hit. If that fish later
                    // becomes hittable, this call builds the clone and target box.
                    SetLockFish(FollowTargetFish);
                }
                //计算炮口的转动方向
                Vector3 screenPos = GameUIManager_40000112.Instance.Parent_FirstUI.InverseTransformPoint(FollowTargetFish.transform.position);
                // Only x and y give the direction, because the target's z is copied into the pivot
                // point. Vector3.Angle returns an unsigned angle of 0 to 180 degrees from +x.
                Vector3 dir = (screenPos - new Vector3(LocalTransCenterPos.x, LocalTransCenterPos.y, screenPos.z)).normalized;
                float zDir = Vector3.Angle(dir, Vector3.right);
                //炮口转向目标位置
                if (Direction <= 2)
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, zDir - 90);
                else
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, 90 - zDir);
                //追踪目标的图标
                Trans_Aim.position = FollowTargetFish.transform.position;
             }
                //失去目标
            else if (FollowTargetCloneFishObj != null)
            {
                // The lock is gone because the fish died, became unhittable or was cleared.
                // Destroying the clone and hiding the pendant and target box reverses what
                // SetLockFish set up.
                Destroy(FollowTargetCloneFishObj);
                Trans_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
                // 自己失去目标时，恢复其它玩家锁定同一条鱼的坠子
                if (IsMyGroup && null != FollowTargetFish)
                {
                    // This undoes the hiding that SetLockFish did, so other players locked on the
                    // same fish show their own pendants again.
                    for (int i = 0; i < GameUIManager_40000112.Instance.PlayerGroups.Length; i++)
                    {
                        if (!GameUIManager_40000112.Instance.PlayerGroups[i].IsMyGroup && FollowTargetFish.Equals(GameUIManager_40000112.Instance.PlayerGroups[i].FollowTargetFish))
                        {
                            GameUIManager_40000112.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                        }
                    }
                }
                // Clearing the target, together with the destroyed clone, makes this branch run
                // only once per lost lock.
                FollowTargetFish = null;
            }
            //射击间隔计时
            if (ShotIntervalTime > 0)
                ShotIntervalTime -= Time.deltaTime;
            //中大奖的界面持停留时间的计算
            if (MoneyRewardTime > 0)
            {
                // ShowMoneyRewardEffect sets 4 seconds. When it runs out, both reward templates
                // are hidden, while small-reward clones are destroyed by their own timer.
                MoneyRewardTime -= Time.deltaTime;
                if (MoneyRewardTime <= 0)
                {
                    Obj_SmallMoneyReward.SetActive(false);
                    Obj_BigMoneyReward.SetActive(false);
                }
            }
            //客户端自己的炮对应的闪光特效
            if (MyFlashEffectTime > 0)
            {
                MyFlashEffectTime -= Time.deltaTime;
                if (MyFlashEffectTime <= 0)
                    Effect_Flash.SetActive(false);
            }
            //服务器命令冻结时  对应的玩家界面的下部会显示一个倒计时文本
            if (GameUIManager_40000112.Instance.FishStopTime > 0)
            {
                // The freeze timer is shared by the whole table, so every panel shows the same
                // countdown, rounded up: 2.3 seconds shows "3".
                UILbl_DingCountTime.text = Mathf.CeilToInt(GameUIManager_40000112.Instance.FishStopTime).ToString();
                UILbl_DingCountTime.gameObject.SetActive(true);
            }
            else
                UILbl_DingCountTime.gameObject.SetActive(false);
        }


        /// <summary>
        /// 中奖后玩家显示框显示奖励数字
        /// </summary>
        /// <param name="totalMoney">钱数</param>
        /// <param name="isBig">大小奖</param>
        public void ShowMoneyRewardEffect(int totalMoney, bool isBig)
        {
            // A big reward reuses one object and restarts its tween, so a new big win replaces the
            // number on screen.
            if(isBig)
            {
                //大鱼的奖励数字
                Obj_BigMoneyReward.SetActive(true);
                TweenPosition tweenPosition = Obj_BigMoneyReward.GetComponent<TweenPosition>();
                if (tweenPosition)
                {
                    tweenPosition.ResetToBeginning();
                    tweenPosition.PlayForward();
                }
                Obj_BigMoneyReward.transform.FindChild("Label_Num").GetComponent<UILabel>().text = totalMoney.ToString();
            }
            else
            {
                // The label on the template is set before cloning, so the clone carries this
                // value. A clone is made for each small reward, so several can float at once, and
                // each destroys itself after 5 seconds.
                UILbl_SmallMoneyReward.text = totalMoney.ToString();
                //文字播放特效并且销毁
                GameObject newObj = Instantiate(Obj_SmallMoneyReward) as GameObject;
                newObj.transform.parent = Obj_SmallMoneyReward.transform.parent;
                newObj.transform.localScale = Obj_SmallMoneyReward.transform.localScale;
                newObj.transform.localPosition = Obj_SmallMoneyReward.transform.localPosition;
                newObj.SetActive(true);
                TweenPosition tweenPosition = newObj.GetComponent<TweenPosition>();
                if (tweenPosition)
                {
                    tweenPosition.ResetToBeginning();
                    tweenPosition.PlayForward();
                }
                Destroy(newObj, 5);
            }
            //奖励显示停留4秒
            MoneyRewardTime = 4;
        }
        /// <summary>
        /// 在头像面板中显示消费和获取金币的动画
        /// </summary>
        /// <param name="isUp">上涨或者下降</param>
        public void AddMoneyAnimation(int totalMoney, int rateNum, bool isUp)
        {
            //播放时只有播放3秒的透明动画之后，在收到隐藏头像的命令
            HideTime = 3f;

            #region 维护金币特效的队列

            // New entries fill the queue from slot 2 upward, and once slot 0 is taken the queue
            // scrolls. Starting empty, A goes to [_,_,A], then B gives [_,B,A] and C gives
            // [C,B,A]. D then destroys A, shifts to [_,C,B] and takes slot 0, giving [D,C,B].
            if (MoneyAnimations[0] != null)
            {
                //滚动数组  三个位置移动形成队列
                if (MoneyAnimations[2] != null)
                {
                    //删除最后一个位置存储的特效
                    Destroy(MoneyAnimations[2]);
                }
                for (int i = 2; i >= 1; i--)
                {
                    MoneyAnimations[i] = MoneyAnimations[i - 1];
                }
                MoneyAnimations[0] = null;
            }

            // The colour flag flips on every call, so back-to-back pop-ups alternate colours.
            IsMoneyRed = !IsMoneyRed;

            #endregion

            GameObject realObj;
            //飙分
            if (isUp)
            {
                // The prefab Transform held by GamePoolManager is copied with Instantiate rather
                // than spawned from its pool, so Destroy removes queue entries for good.
                realObj = (Instantiate(GamePoolManager_40000112.Instance.MoneyAnimation_Up) as Transform).gameObject;
            }
            else
            {
                //消费
                realObj = (Instantiate(GamePoolManager_40000112.Instance.MoneyAnimation) as Transform).gameObject;
            }
            bool bHaveCover = false;
            // The new object goes just above the highest occupied slot in 1 or 2. A leftover
            // object in that slot is destroyed rather than leaked.
            for (int i = 1; i <= 2; i++)
            {

                if (MoneyAnimations[i] != null)
                {
                    //如果1或者2 位置上已经存在，就把新生成的金币对象放到它前面的位置上
                    if (MoneyAnimations[i - 1])
                    {
                        Destroy(MoneyAnimations[i - 1]);
                    }
                    MoneyAnimations[i - 1] = realObj;
                    bHaveCover = true;
                    break;
                }
            }
            //如果1和2的位置都是空的时候，直接把最后一个位置赋值为新生成的实例化的动画对象
            if (!bHaveCover)
            {
                if (MoneyAnimations[2])
                {
                    Destroy(MoneyAnimations[2]);
                }
                MoneyAnimations[2] = realObj;
            }
            // Each slot is re-parented to its matching anchor with its local transform reset, so
            // Parent_MoneyAnimations needs at least three entries.
            for (int i = 0; i < 3; i++)
            {
                if (MoneyAnimations[i] != null)
                {
                    MoneyAnimations[i].transform.parent = Parent_MoneyAnimations[i];
                    MoneyAnimations[i].transform.localPosition = Vector3.zero;
                    MoneyAnimations[i].transform.localEulerAngles = Vector3.zero;
                    MoneyAnimations[i].transform.localScale = Vector3.one;
                }
            }
            //新动画的显示文字数字的初始化
            realObj.GetComponent<UIMoneyEffect_40000112>().InitData(totalMoney, rateNum, IsMoneyRed, isUp, this);
        }

        /// <summary>
        /// 金币动画没显示一个就需要执行一次
        /// </summary>
        public void ShowMoney()
        {
            // The lowest occupied slot is removed, and then everything shifts down one slot, so
            // [D,C,B] becomes [_,D,C]. The break means each call removes at most one pop-up.
            for (int i = 2; i >= 1; i--)
            {
                if (MoneyAnimations[i] != null)
                {
                    Destroy(MoneyAnimations[i]);
                    for (int j = 2; j >= 1; j--)
                    {
                        MoneyAnimations[j] = MoneyAnimations[j - 1];
                    }
                    MoneyAnimations[0] = null;
                    #region 动画播出之后对ui组件移动
                    for (int j = 0; j < 3; j++)
                    {
                        if (MoneyAnimations[j] != null)
                        {
                            MoneyAnimations[j].transform.parent = Parent_MoneyAnimations[j];
                            MoneyAnimations[j].transform.localPosition = Vector3.zero;
                            MoneyAnimations[j].transform.localEulerAngles = Vector3.zero;
                            MoneyAnimations[j].transform.localScale = Vector3.one;
                        }
                    }
                    #endregion
                    break;
                }
            }
        }
        /// <summary>
        /// 改变炮的样式
        /// </summary>
        /// <param name="gunLevel"></param>
        /// <param name="isTwo"></param>
        public GameObject ChangeGunLevel(int gunLevel, bool isTwo)
        {
            // The particle plays only when switching from the other barrel count. Choosing the gun
            // that is already showing does nothing, and so does the first choice after HideAllUI,
            // when both guns are hidden.
            UILbl_GunLevel.text = gunLevel.ToString();
            if (isTwo)
            {
                if (Obj_Gun_Three.activeSelf == true && !Obj_Gun_Two.activeSelf)
                    PlayGunChangeParticle();

                Obj_Gun_Two.SetActive(true);
                Obj_Gun_Three.SetActive(false);

                // The active gun object is returned so ShotGun can play its recoil TweenPosition.
                return Obj_Gun_Two;
            }
            else
            {
                if (!Obj_Gun_Three.activeSelf && Obj_Gun_Two.activeSelf == true)
                    PlayGunChangeParticle();

                Obj_Gun_Three.SetActive(true);
                Obj_Gun_Two.SetActive(false);

                return Obj_Gun_Three;
            }
        }
        /// <summary>
        /// 设置锁定的鱼，并显示锁定目标的图案和倍率
        /// </summary>
        /// <param name="targetFish"></param>
        public void SetLockFish(Fish_40000112 targetFish)
        {
            // Any earlier clone is destroyed before anything else, so each call leaves at most one
            // clone.
            if (FollowTargetCloneFishObj != null)
            {
                Destroy(FollowTargetCloneFishObj);
            }
            //不允许被打的鱼只记录目标
            if (targetFish != null && !targetFish.IsCanHit)
            {
                FollowTargetFish = targetFish;
                return;
            }
            //如果是玩家锁定的鱼，让拥有这条鱼的玩家获得可见的追踪坠子
            if (IsMyGroup && FollowTargetFish != null)
            {
                // This runs before FollowTargetFish is replaced, so it restores other players'
                // pendants on the previous target, not on the new one.
                for (int i = 0; i < GameUIManager_40000112.Instance.PlayerGroups.Length; i++)
                {
                    if (FollowTargetFish.Equals(GameUIManager_40000112.Instance.PlayerGroups[i].FollowTargetFish)
                        && !GameUIManager_40000112.Instance.PlayerGroups[i].IsMyGroup)
                    {
                        GameUIManager_40000112.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                    }
                }
            }
            if (targetFish != null)
            {
                //显示带锁的鱼的图案
                string str = targetFish.FishData.btFishKind.ToString("00");

                string subStr = string.Empty;
                if (targetFish.FishData.btFishKind >= 22 && targetFish.FishData.btFishKind <= 24)
                    subStr = "_" + targetFish.FishData.FishKindGroup1.ToString("00");
                // 显示对应鱼的上锁图片
                Obj_ShotTarget.transform.Find("TargetBox").GetComponent<UISprite>().spriteName = "Fish_Lock" + str + subStr;

                CMD_S_FishTrace _tmpData;
                _tmpData = new CMD_S_FishTrace();
                // For kinds 22 to 24 the clone is built as the FishKindGroup1 kind, so the target
                // box shows a member fish and not the group kind itself.
                if (targetFish.FishData.btFishKind >= 22 && targetFish.FishData.btFishKind <= 24)
                    _tmpData.btFishKind = targetFish.FishData.FishKindGroup1;
                else
                    _tmpData.btFishKind = targetFish.FishData.btFishKind;
                //鱼游动的组成，服务器发来的
                _tmpData.FishKindGroup1 = targetFish.FishData.FishKindGroup1;
                _tmpData.FishKindGroup2 = targetFish.FishData.FishKindGroup2;
                _tmpData.FishKindGroup3 = targetFish.FishData.FishKindGroup3;
                _tmpData.FishKindGroup4 = targetFish.FishData.FishKindGroup4;
                //生成一条新的鱼，目前只用了显示属性

                FollowTargetCloneFishObj = GameUIManager_40000112.Instance.CreateFish(_tmpData, targetFish.FishPointList, 215, false, false, false);
                // The clone object is deactivated straight away. The steps below set it up in the
                // target box without it taking part in play.
                if (FollowTargetCloneFishObj != null)
                {
                    //隐藏克隆对象
                    FollowTargetCloneFishObj.SetActive(false);
                    Obj_ShotTarget.SetActive(true);
                    Trans_Aim.gameObject.SetActive(true);

                    if (label_target_fish_beilv != null)
                    {
                        // Kinds 18 and above show "???". Lower kinds index fishTypeBaseMul from
                        // zero, so kind 3 reads entry 2 and shows, for example, "x10".
                        if (targetFish.FishData.btFishKind >= 18)
                            label_target_fish_beilv.text = "???";
                        else
                            label_target_fish_beilv.text = string.Format("x{0}", GameManager_40000112.Instance.ConfigData.fishTypeBaseMul[targetFish.FishData.btFishKind - 1].nBaseMultiple);
                    }


                    //如果是等于本机的对象，隐藏掉非本机玩家身上的对应的坠子动画
                    if (IsMyGroup)
                    {
                        for (int i = 0; i < GameUIManager_40000112.Instance.PlayerGroups.Length; i++)
                        {
                            if (targetFish.Equals(GameUIManager_40000112.Instance.PlayerGroups[i].FollowTargetFish)
                            && !GameUIManager_40000112.Instance.PlayerGroups[i].IsMyGroup)
                            {
                                GameUIManager_40000112.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(false);
                            }
                        }
                    }
                    //如果不是本机玩家，隐藏本机动画
                    else if (targetFish.Equals(GameUIManager_40000112.Instance.MyPlayerGroup.FollowTargetFish))
                    {
                        Trans_Aim.gameObject.SetActive(false);
                    }
                    //让克隆的鱼不可碰撞
                    FollowTargetCloneFishObj.GetComponent<Collider>().enabled = false;

                    FollowTargetCloneFishObj.GetComponent<Fish_40000112>().MyChildObj.SetActive(true);
                    FollowTargetCloneFishObj.GetComponent<Fish_40000112>().enabled = false;

                  
                    FollowTargetCloneFishObj.transform.parent = Obj_ShotTarget.transform;
                    FollowTargetCloneFishObj.transform.localPosition = Vector3.zero;
                    //鱼的TARGET状态的时候的旋转值调整
                    if (targetFish.IsSpecailFish(targetFish.FishData.btFishKind))
                    {
                        FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(0, 90, 0);
                        FollowTargetCloneFishObj.transform.localPosition = new Vector3(FollowTargetCloneFishObj.transform.localPosition.x, FollowTargetCloneFishObj.transform.localPosition.y - 15, FollowTargetCloneFishObj.transform.localPosition.z);
                    }
                    else
                    {
                        FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(-90, 90, 0);
                        FollowTargetCloneFishObj.transform.localPosition = new Vector3(FollowTargetCloneFishObj.transform.localPosition.x, FollowTargetCloneFishObj.transform.localPosition.y - 15, FollowTargetCloneFishObj.transform.localPosition.z);
                    }

                    FollowTargetCloneFishObj.GetComponent<Fish_40000112>().SetTargetFishScale();
                }
            }
            else
            {
                //没有目标鱼时隐藏坠子
                Trans_Aim.gameObject.SetActive(false);
                //追踪目标
                Obj_ShotTarget.SetActive(false);
            }

            // The new target is assigned last so the restore loop above could still read the
            // previous one.
            FollowTargetFish = targetFish;
        }
        /// <summary>
        /// 延时切换为能量炮
        /// </summary>
        /// <param name="waitTime"></param>
        public void SetEnergyGun(float waitTime = 0)
        {
            // Invoke finds the method by its string name, so renaming SetPowerInvoke would break
            // this without a compile error.
            Invoke("SetPowerInvoke", waitTime);
        }

        void SetPowerInvoke()
        {
            SetPower(1);
        }
        /// <summary>
        /// 设置炮的类型并播放切换炮的动画
        /// </summary>
        /// <param name="flag">0是正常炮 1是能量炮</param>
        public void SetPower(byte flag)
        {
                // The change particle plays even when the flag does not change.
                PowerFlag = flag;
            //切换炮播报动画
                PlayGunChangeParticle();
        }

        /// <summary>
        /// 播出切换炮的动画
        /// </summary>
        private void PlayGunChangeParticle()
        {
            #region 切换炮的样式时显示对应的动画
            // The particle is parented next to the gun objects and destroyed after 5 seconds.
            GameObject newObj = (Instantiate(GameUIManager_40000112.Instance.GetParticleByName("Particle_Upgrade")) as GameObject);
            newObj.transform.parent = Obj_Gun_Two.transform.parent;
            newObj.transform.localPosition = new Vector3(0, 30, -1000f);
            newObj.transform.localScale = Vector3.one;
            #endregion
            Destroy(newObj, 5);
        }
        /// <summary>
        /// 暂时未用
        /// </summary>
        public void ShowFireworks()
        {
            GameObject newObj = (Instantiate(GameUIManager_40000112.Instance.GetParticleByName("Particle_Star")) as GameObject);
            newObj.transform.parent = Obj_Gun_Two.transform.parent;
            newObj.transform.localPosition = new Vector3(0, 30, -1000f);
            newObj.transform.localScale = Vector3.one;
            Destroy(newObj, 5);
        }
        /// <summary>
        /// 改变金币，界面显示
        /// </summary>
        /// <param name="money"></param>
        public void ChangeMoney(int money)
        {
            // Money is clamped at zero: with 3 coins and a change of -5, the seat shows 0.
            UserInfo.iMoney += money;
            if (UserInfo.iMoney < 0)
                UserInfo.iMoney = 0;
            //本地金币改变后，数据更新
            UpDateUserInfo();
        }

        /// <summary>
        /// 炮台发射子弹
        /// </summary>
        /// <param name="isTwo">是否点亮两倍炮</param>
        /// <param name="bulletID">子弹ID</param>
        /// <param name="gunLevel">炮筒的等级(攻击力)</param>
        /// <param name="zRotation">打出去的方向</param>
        /// <param name="ChairID">位置</param>
        /// <param name="JiQiRen">是不是机器人</param>
        public void ShotGun(bool isTwo, ushort bulletID, int gunLevel, float zRotation, bool JiQiRen, byte ChairID)
        {
            //扣钱显示
            ChangeMoney(-gunLevel);
            //不是自己的玩家时
            if (!IsMyGroup)
            {
                //发射子弹有间隔
                if (ShotIntervalTime > 0)
                    return;
                // Other players' shots are limited to one per 0.04 seconds. The local player's
                // shots are not throttled here.
                ShotIntervalTime = 0.04f;
            }
            //修改炮台等级 并且返回当前炮用来播放发射动画
            TweenPosition tweenPosition = ChangeGunLevel(gunLevel, isTwo).GetComponent<TweenPosition>();
            Transform bullet;
            // The bullet prefab depends on two flags. Two barrels give Bullet_2, or BulletBlue_2
            // with the power gun. Three barrels give Bullet_3, or BulletBlue_3 with the power gun.
            // Each choice has its own muzzle animation.
            if (isTwo)
            {
                //从对象池生成子弹并播放炮口特效
                if (PowerFlag == 1)
                    bullet = GamePoolManager_40000112.Instance.BulletSpawnPool.Spawn(GamePoolManager_40000112.Instance.Trans_BulletBlue_2);
                else
                    bullet = GamePoolManager_40000112.Instance.BulletSpawnPool.Spawn(GamePoolManager_40000112.Instance.Trans_Bullet_2);
                UISpriteAni_Boom.enabled = true;
                UISpriteAni_Boom.ResetToBeginning();
            }
            else
            {
                //从对象池生成子弹并播放炮口特效
                if (PowerFlag == 1)
                    bullet = GamePoolManager_40000112.Instance.BulletSpawnPool.Spawn(GamePoolManager_40000112.Instance.Trans_BulletBlue_3);
                else
                    bullet = GamePoolManager_40000112.Instance.BulletSpawnPool.Spawn(GamePoolManager_40000112.Instance.Trans_Bullet_3);

                UISpriteAni_Boom2.enabled = true;
                UISpriteAni_Boom2.ResetToBeginning();
            }
            // The bullet's z is forced to 0, and it takes the muzzle's position and rotation as
            // they are at this moment.
            bullet.position = new Vector3(Trans_BulletPosition.position.x, Trans_BulletPosition.position.y, 0);
            bullet.eulerAngles = Trans_BulletPosition.eulerAngles;
            bullet.localScale = Vector3.one;
            //播放炮的发射动画
            tweenPosition.enabled = true;
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();
            //对应炮台发射出的子弹脚本
            Bullet_40000112 btl = bullet.GetComponent<Bullet_40000112>();
            //没有锁定目标则改变炮的角度
            if (FollowTargetFish == null)
            {
                // With a lock, Update steers the gun and zRotation is ignored.
                Parent_Gun.localEulerAngles = new Vector3(0, 0, zRotation);
            }
            //处理子弹字典队列
            if (!DicBullets.ContainsKey(bulletID))
                DicBullets.Add(bulletID, btl);
            //获取目标位置 
            Vector3 shotPos = GamePoolManager_40000112.Instance.BulletSpawnPool.transform.InverseTransformPoint(Trans_BulletPosition.position);
            //初始化子弹类的数据 坠子信息，自己的信息ID机器人 子弹ID 是否为能量炮子弹
            btl.InitData(FollowTargetFish, this, shotPos, IsMyGroup, bulletID, PowerFlag, isTwo, JiQiRen, ChairID);
            //界面内最多子弹数
            if (DicBullets.Count > GameManager_40000112.Instance.ConfigData.nBulletCountInSereen)
            {
                List<ushort> _keysBullets = new List<ushort>(DicBullets.Keys);
                //释放一个子弹
                ushort keyBullet = _keysBullets[UnityEngine.Random.Range(0, _keysBullets.Count)];
                DicBullets[keyBullet].DestroyBullet();
            }
        }

        /// <summary>
        /// 是否是能量炮
        /// </summary>
        public byte PowerFlag
        {
            get{
                return _PowerFlag;
            }
            set
            {
                // A flag of 1 switches to the power-gun sprites. Any other value puts back the
                // normal gun sprites but leaves UISprite_Power unchanged.
                _PowerFlag = value;
                //不同炮的颜色
                if (_PowerFlag == 1)
                {
                    if(UISprite_GunTwo) UISprite_GunTwo.spriteName = "UI_Gun_B0";
                    if (UISprite_GunThree) UISprite_GunThree.spriteName = "UI_Gun_B";
                    UISprite_Power.spriteName = "UI_Game_Nengliangpao";
                }
                else
                {
                    if (UISprite_GunTwo) UISprite_GunTwo.spriteName = "UI_Gun_A0";
                    if (UISprite_GunThree) UISprite_GunThree.spriteName = "UI_Gun_A";
                }
            }
        }
        /// <summary>
        /// 连击的数量
        /// </summary>
        /// <param name="_count"></param>
        public void DoubleHit(int _count)
        {
            // Each hit restarts the animation and the counter. Stopping the coroutine by name
            // before starting it again resets the 2-second hide, so hits at 0 s and 1.5 s hide the
            // display at 3.5 s.
            if(this.trans_dounble_hit.gameObject.activeSelf == false)this.trans_dounble_hit.gameObject.SetActive(true);
            Animation anim = this.trans_dounble_hit.GetComponent<Animation>();
            // Play Animation
            anim.Play("LJ_Animations");
            this.label_double_hit_count.text = _count.ToString();
            StopCoroutine("DoubleHitAnimationPlayOver");
            StartCoroutine("DoubleHitAnimationPlayOver");
        }
        /// <summary>
        /// PLAY完成后动画消失
        /// </summary>
        private IEnumerator DoubleHitAnimationPlayOver()
        {
            yield return new WaitForSeconds(2f);
            this.trans_dounble_hit.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 挂在射击按键上
    /// </summary>
    public class ChangeGunShoot_40000112 : MonoBehaviour
    {

        /// <summary>
        /// The panel is looked up from the button's parent on the first click, so the button must
        /// be a direct child of a UIPlayerGroup_40000112.
        /// </summary>
        private UIPlayerGroup_40000112 MyUIPlayerGroup;

        /// <summary>
        /// leftbutton calls ChangGunCode(true) and lightbutton calls ChangGunCode(false).
        /// </summary>
        public enum ButtonStyle
        {
           leftbutton=0,
            lightbutton=1,
        }
        public ButtonStyle button_type;

        /// <summary>
        /// 玩家点击事件，只处理自己的切换炮
        /// </summary>
        public void OnClick()
        {
            if (!MyUIPlayerGroup)
            {
                MyUIPlayerGroup = transform.parent.GetComponent<UIPlayerGroup_40000112>();
            }
            //如果是自己
            if (MyUIPlayerGroup.IsMyGroup)
            {
				// Gun switching is blocked while the power gun is active, and other players'
				// panels ignore clicks.
				if (MyUIPlayerGroup.IsNormalFlag == false)
                {
                    return;
                }
                //判断聊天面板是否开启
                if (GameUIManager_40000112.Instance.UI_Chat == null)
                {
                    //如果没开启 点击切换炮
                    switch (button_type)
                    {
                        case ChangeGunShoot_40000112.ButtonStyle.leftbutton:
                            GameUIManager_40000112.Instance.ChangGunCode(true);
                            break;
                        case ChangeGunShoot_40000112.ButtonStyle.lightbutton:
                            GameUIManager_40000112.Instance.ChangGunCode(false);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 聊天屏蔽射击点击功能  挂载在按键上
    /// </summary>
    public class UIPressMouse_40000112 : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
        /// <summary>
        /// 记录按键是否按下
        /// </summary>
        /// <param name="isPress"></param>
        private void OnPress(bool isPress)
        {
            // NGUI calls this with true on press and false on release, so the shared IsPressMouse
            // follows the button's pressed state.
            GameUIManager_40000112.Instance.IsPressMouse = isPress;
        }
    }
}
