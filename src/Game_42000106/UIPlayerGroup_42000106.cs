/*
 * Drives one player's seat in a fishing game, including the gun, coin balance, aim marker, lock-on
 * preview, coin pop-ups and competition rank banner. The seat is prepared by Init, filled by
 * ShowUserInfo, and changed by callers through ShotGun, ChangeMoney, SetLockFish and SetPower.
 * Update runs per-frame timers and turns the gun toward the locked fish. The seat shares the
 * GameUIManager_42000106 singleton with the other seats, so lock-on code can show or hide their
 * aim markers. Only one marker per fish stays visible, and the local player's marker wins. Coin
 * pop-ups live in a three-slot array, with the newest entry at the lowest occupied index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Game_42000106
{
    public class UIPlayerGroup_42000106 : MonoBehaviour
    {
        //克隆目标鱼显示等级
        private const int Clone_Fish_Depth = 215;
        /// <summary>
        /// Player data for this seat. ShowUserInfo replaces it, ChangeMoney edits iMoney in place,
        /// and UpdateExpLevel writes the level and experience into it.
        /// </summary>
        public SUserBaseInfo UserInfo = new SUserBaseInfo();
        /// <summary>
        /// Highlight shown only on the local player's seat, which Update turns off when
        /// MyFlashEffectTime runs out.
        /// </summary>
        public GameObject Effect_Flash;
        //锁定目标炮台等级一
        public GameObject Obj_Gun_Two;
        //锁定目标炮台等级二
        public GameObject Obj_Gun_Three;
        /// <summary>
        /// Holds the cloned preview of the locked fish (drawn at Clone_Fish_Depth) and the optional
        /// multiplier label found in Start.
        /// </summary>
        public GameObject Obj_ShotTarget;
        //头顶大金币特效
        public GameObject Obj_BigMoneyReward;
        //头顶小金币特效
        public GameObject Obj_SmallMoneyReward;
        public GameObject Obj_EXPLevelGroup;
        public GameObject Obj_UpEXPLevelAni;

        //存放炮台物体的父物体
        public Transform Parent_Gun;
        /// <summary>
        /// Muzzle point; ShotGun copies its world position (with z forced to 0) and rotation onto
        /// each spawned bullet.
        /// </summary>
        public Transform Trans_BulletPosition;
        /// <summary>
        /// Pivot the gun turns around; Init caches its position in Parent_FirstUI space as
        /// LocalTransCenterPos.
        /// </summary>
        public Transform Trans_Center;

        public UISpriteAnimation UISpriteAni_Boom;
        public UISpriteAnimation UISpriteAni_Boom2;
        public UISlider UISlider_Exp;
        public UILabel UILbl_ExpLevel;
        public UILabel UILbl_ExpLevelPercent;
        /// <summary>
        /// Aim marker that Update moves onto the locked fish each frame; lock-on code also switches
        /// the other seats' markers on and off.
        /// </summary>
        public Transform Trans_Aim;
        public UILabel UILbl_GunLevel;
        public UILabel UILbl_NickName;
        public UILabel UILbl_LeftBullet;
        public UILabel UILbl_SmallMoneyReward;
        public UILabel UILbl_BigMoneyReward;
        public UILabel UILbl_Aim;
        public UISprite UISprite_GunTwo;
        public UISprite UISprite_GunThree;
        public UITexture UITexture_Aim;
        public UISprite UISprite_Power;

        [HideInInspector]
        public bool IsMyGroup = false;
        [HideInInspector]
        public Fish_42000106 FollowTargetFish;
        /// <summary>
        /// Non-interactive copy of the locked fish shown under Obj_ShotTarget. Update treats its
        /// absence as the cue to rebuild it with SetLockFish.
        /// </summary>
        private GameObject FollowTargetCloneFishObj;
        /// <summary>
        /// Three anchors, one per slot of MoneyAnimations; each pop-up is reparented to the anchor
        /// matching its slot index.
        /// </summary>
        public Transform[] Parent_MoneyAnimations;
        [HideInInspector]
        public GameObject[] MoneyAnimations;
        /// <summary>
        /// Seconds left before the overhead reward labels hide; ShowMoneyRewardEffect sets it to 5.
        /// </summary>
        private float MoneyRewardTime = 0;
        /// <summary>
        /// Seconds left on the local player's highlight; ShowUserInfo sets it to 10 for the local
        /// seat and 0 otherwise.
        /// </summary>
        private float MyFlashEffectTime = 0;
        /// <summary>
        /// Flipped on every AddMoneyAnimation and passed to the new pop-up, so consecutive pop-ups
        /// get alternating values.
        /// </summary>
        private bool IsMoneyRed = false;
        //子弹字典
        [HideInInspector]
        public Dictionary<ushort, Bullet_42000106> DicBullets = new Dictionary<ushort, Bullet_42000106>();

        /// <summary>
        /// Gun mode. 0 is normal, 1 uses blue bullets and the B gun sprites, and 2 uses red bullets
        /// but keeps the A gun sprites.
        /// </summary>
        private byte _PowerFlag;
        /// <summary>
        /// Seat orientation used when aiming. Values up to 2 rotate the gun by angle - 90, larger
        /// values by 90 - angle, which mirrors the turn for seats on the other side.
        /// </summary>
        public int Direction;
        
        public bool IsNormalFlag
        {
            get { return _PowerFlag == 0; }
        }
        /// <summary>
        /// Gun pivot in Parent_FirstUI local space, set once in Init; Update measures the aim
        /// direction from it.
        /// </summary>
        public Vector3 LocalTransCenterPos;

        /// <summary>
        /// Fire throttle used only for other players' seats. ShotGun sets it to 0.04 s and drops
        /// shots that arrive before Update counts it back to zero.
        /// </summary>
        private float ShotIntervalTime = 0;
        /// <summary>
        /// Countdown for retiring the oldest coin pop-up. When it reaches zero, Update hides slot 2
        /// and restarts at 3 s; AddMoneyAnimation also restarts it.
        /// </summary>
        private float HideTime=3;

        //boss车辆ID，car=0,哪吒=1
        [HideInInspector]
        public int HelJiQiRen_ID = 0;

        //左右炮台
        public ChangeGunShoot_42000106 rightbutton;
        public ChangeGunShoot_42000106 leftbutton;
        
        public GameObject BaoJi_Object;


        public GameObject Obj_CompetitionCostGold;
        public GameObject Obj_CompetitionRank;


        private ParticleSystem particle_coin_boom;
        public Transform particle_coin_boom_parent;

        private UILabel label_target_fish_beilv = null;

        private Transform trans_dounble_hit = null;
        private UILabel label_double_hit_count = null;

        /// <summary>
        /// Looks up child objects by name. The multiplier label under Obj_ShotTarget is optional
        /// and stays null if absent, but LianJi_Flash and its Label_Num1 must exist or DoubleHit
        /// has nothing to show.
        /// </summary>
        void Start()
        {
            var t = Obj_ShotTarget.transform.FindChild("FishBeilv");
            if (t != null)
            {
                label_target_fish_beilv = t.GetComponent<UILabel>();
            }
            

            trans_dounble_hit = this.transform.FindChild("LianJi_Flash");
            label_double_hit_count = trans_dounble_hit.FindChild("Label_Num1").GetComponent<UILabel>();
            trans_dounble_hit.gameObject.SetActive(false);

            // Adds the default-font component at runtime so the seat's labels pick up the shared
            // font.
            gameObject.AddComponent<AssignDefaultFont>();
        }

        /// <summary>
        /// One-time setup per seat. The id picks the gold box sprite, for example id 2 gives
        /// "UI_PlayerGoldBox_2". The object is then deactivated until a player sits, which also
        /// keeps Update from running before MoneyAnimations exists.
        /// </summary>
        public void Init(int id)
        {
            HideAllUI();
            transform.FindChild("GoldBox").GetComponent<UISprite>().spriteName = "UI_PlayerGoldBox_" + id;
            gameObject.SetActive(false);
            // Update and the pop-up methods index slots 0 to 2 of this array, so it must be
            // allocated before the seat is enabled.
            MoneyAnimations = new GameObject[3];
            LocalTransCenterPos = GameUIManager_42000106.Instance.Parent_FirstUI.InverseTransformPoint(Trans_Center.position);
        }
       

        /// <summary>
        /// Returns every optional overlay to hidden; ShowUserInfo calls it too, so a seat reused by
        /// a new player starts clean.
        /// </summary>
        private void HideAllUI()
        {
            UISpriteAni_Boom.enabled = false;
            Effect_Flash.SetActive(false);
            Obj_Gun_Two.SetActive(false);
            Obj_Gun_Three.SetActive(false);
            UISprite_Power.gameObject.SetActive(false);
            Obj_ShotTarget.SetActive(false);
            UITexture_Aim.gameObject.SetActive(false);
            Trans_Aim.gameObject.SetActive(false);
            Obj_BigMoneyReward.SetActive(false);
            Obj_SmallMoneyReward.SetActive(false);
            Obj_EXPLevelGroup.SetActive(false);
            BaoJi_Object.SetActive(false);
        }

        /// <summary>
        /// Each activation schedules a check of the side gun buttons.
        /// </summary>
        void OnEnable()
        {
            StartCoroutine(SetButtonOff());
        }
        IEnumerator SetButtonOff()
        {
            // Waiting one fixed step means a value of IsMyGroup set in the same frame as
            // activation, for example by ShowUserInfo, is the one used to show or hide the
            // buttons.
            yield return new WaitForFixedUpdate();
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
        /// Fills the seat for a newly seated player and resets per-player state, including the
        /// bullet table, power mode, highlight and aim style. The first cannon level in the config
        /// sets the gun label and gun type, but only once config data has arrived.
        /// </summary>
        public void ShowUserInfo(SUserBaseInfo userInfo, bool isMy)
        {
            HideAllUI();
            UserInfo = userInfo;
            // A fresh dictionary drops the previous occupant's bullet ids, so new bullet ids can't
            // collide with them.
            DicBullets = new Dictionary<ushort, Bullet_42000106>();
            if (GameManager_42000106.Instance.HasReceiveConfigData)
            {
                UILbl_GunLevel.text = GameManager_42000106.Instance.ConfigData.nCannonLevelValList[0].ToString();
                // A show count of 2 selects the two-barrel gun; any other value selects the
                // three-barrel one.
                if (GameManager_42000106.Instance.ConfigData.nCannonShowNumList[0] == 2)
                {
                    Obj_Gun_Two.SetActive(true);
                }
                else
                {
                    Obj_Gun_Three.SetActive(true);
                }
                ShowExpInfo();
            }
            UILbl_LeftBullet.text = userInfo.iMoney.ToString();
            UILbl_NickName.text = GlobleConst.GetUserNickNameUnique(userInfo.szNickName);


            // Goes through the property setter so the gun sprites switch back to the normal A set.
            PowerFlag = 0;
            MyFlashEffectTime = 0;
            IsMyGroup = false;
            Effect_Flash.SetActive(false);
            if (isMy)
            {
                MyFlashEffectTime = 10;
                IsMyGroup = true;
                Effect_Flash.SetActive(true);
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Green";
                // The local seat's label gets a leading zero, so seat index 2 shows "03" while
                // other seats show "3".
                UILbl_Aim.text = "0" + (UserInfo.iDeskStation + 1).ToString();

                Transform moneyteam = transform.FindChild("MoneyTeam");
                if (moneyteam)
                {
                    // Moves MoneyTeam 20 units left of its current position; the offset is
                    // relative, not an absolute placement.
                    moneyteam.localPosition= new Vector3(moneyteam.localPosition.x - 20, moneyteam.localPosition.y, moneyteam.localPosition.z);
                }
            }
            else
            {
                UILbl_Aim.text = (UserInfo.iDeskStation + 1).ToString();
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Blue";
            }
        }

        /// <summary>
        /// Refreshes the coin label from UserInfo.iMoney, and ChangeMoney calls it after every
        /// balance change.
        /// </summary>
        public void UpDateUserInfo()
        {
            UILbl_LeftBullet.text = UserInfo.iMoney.ToString();
            // The BaoJi indicator appears only when the balance is strictly above iTipBaoJiMoney;
            // equal to the threshold keeps it hidden.
            if (UserInfo.iMoney > GameManager_42000106.Instance.ConfigData.iTipBaoJiMoney)
            {
                BaoJi_Object.SetActive(true);
            }
            else
            {
                BaoJi_Object.SetActive(false);
            }
            if (IsMyGroup && GameUIManager_42000106.Instance.UI_Settlement)
            {
	             	//如果是自己的组，则做一个分数修正
                GameUIManager_42000106.Instance.UI_Settlement.ReSetMyMoney(UserInfo.iMoney);
            }
        }

        public void ShowExpInfo()
        {
        }
        /// <summary>
        /// Coroutine that stores the new level and experience at once. On an upgrade it plays the
        /// level-up animation from its first frame, keeps it up for 2 s, and hides it before
        /// refreshing the experience display.
        /// </summary>
        public IEnumerator UpdateExpLevel(MSG_GR_UpdateLevel updateLevelMsg)
        {
            UserInfo.iGameLevel = updateLevelMsg.ilevelVal;
            UserInfo.iExperience = updateLevelMsg.iExpValCount;

            if (updateLevelMsg.iUpgrade > 0)
            {
                Obj_UpEXPLevelAni.SetActive(true);
                Obj_UpEXPLevelAni.GetComponent<UISpriteAnimation>().ResetToBeginning();
                yield return new WaitForSeconds(2);
                Obj_UpEXPLevelAni.SetActive(false);
            }
            ShowExpInfo();
        }


        /// <summary>
        /// Per-frame work, in order: the pop-up retire timer, gun tracking of the locked fish (or
        /// teardown once it is gone), the fire throttle, the reward label timeout and the highlight
        /// timeout.
        /// </summary>
        void Update()
        {
            if (HideTime > 0)
            {
                HideTime -= Time.deltaTime;
            }
            else
            {
                // Retires the pop-up in slot 2, which holds the oldest entry after the shifting
                // done in AddMoneyAnimation.
                if (MoneyAnimations[2] != null)
                {
                   MoneyAnimations[2].GetComponent<UIMoneyEffect_42000106>().HideObject();
                }

                HideTime = 3;
            }

            //目标不为空且没死
            if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanHit)
            {
                //如果之前的目标为空，则重新设置
                if (FollowTargetCloneFishObj == null)
                {
                    // Covers a fish that was locked while not hittable; SetLockFish built no clone
                    // then, so the preview is built once the fish becomes hittable.
                    SetLockFish(FollowTargetFish);
                }
                Vector3 fishTransPos = GameUIManager_42000106.Instance.Parent_FirstUI.InverseTransformPoint(FollowTargetFish.transform.position);
                // The fish's own z is reused for the centre, so the direction lies in the screen
                // plane and Vector3.Angle gives 0 to 180 degrees.
                Vector3 trans = (fishTransPos - new Vector3(LocalTransCenterPos.x, LocalTransCenterPos.y, fishTransPos.z)).normalized;
                float angle = Vector3.Angle(trans, Vector3.right);
                // Example: a fish up and to the right at 45 degrees gives -45 for seats with
                // Direction up to 2 and 45 for the others, while a fish straight up gives 0 for
                // both.
                if (Direction <= 2)
                {
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, angle - 90);
                }
                else
                {
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, 90 - angle);
                }
                Trans_Aim.position = FollowTargetFish.transform.position;
            }
            else if (FollowTargetCloneFishObj != null)
            {
                // The lock is over (the fish died or can't be hit). The clone and markers are
                // removed, and FollowTargetFish is cleared so this branch runs once.
                Destroy(FollowTargetCloneFishObj);
                Trans_Aim.gameObject.SetActive(false);
                UITexture_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
                // When the local player drops a fish, other seats locked on it get their markers
                // back, since SetLockFish hid them.
                if (IsMyGroup && FollowTargetFish != null)
                {
                    for (int i = 0; i < GameUIManager_42000106.Instance.PlayerGroups.Length; i++)
                    {
                        if (!GameUIManager_42000106.Instance.PlayerGroups[i].IsMyGroup && FollowTargetFish.Equals(GameUIManager_42000106.Instance.PlayerGroups[i].FollowTargetFish))
                        {
                            GameUIManager_42000106.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                        }
                    }
                }
                FollowTargetFish = null;
            }

            //射击间隔
            if (ShotIntervalTime > 0)
            {
                // Counts down the fire throttle that ShotGun checks for other players' seats.
                ShotIntervalTime -= Time.deltaTime;
            }
            //金币
            if (MoneyRewardTime > 0)
            {
                // Both reward labels hide together once the 5 s set by ShowMoneyRewardEffect run
                // out.
                MoneyRewardTime -= Time.deltaTime;
                if (MoneyRewardTime <= 0)
                {
                    Obj_SmallMoneyReward.SetActive(false);
                    Obj_BigMoneyReward.SetActive(false);
                }
            }

            // The highlight exists only on the local seat, where ShowUserInfo starts it at 10 s.
            if (MyFlashEffectTime > 0)
            {
                MyFlashEffectTime -= Time.deltaTime;
                if (MyFlashEffectTime <= 0)
                {
                    Effect_Flash.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows exactly one of the two overhead reward labels with the amount and restarts its 5 s
        /// timeout, so a new reward replaces the other label.
        /// </summary>
        public void ShowMoneyRewardEffect(int totalMoney, bool isBig)
        {
            if (isBig)
            {
                Obj_SmallMoneyReward.SetActive(false);
                Obj_BigMoneyReward.SetActive(true);
                UILbl_BigMoneyReward.text = totalMoney.ToString();
            }
            else
            {
                Obj_SmallMoneyReward.SetActive(true);
                Obj_BigMoneyReward.SetActive(false);
                UILbl_SmallMoneyReward.text = totalMoney.ToString();
            }
            MoneyRewardTime = 5;
        }

        /// <summary>
        /// Adds a coin pop-up using the up or down prefab. New entries fill the array from slot 2
        /// downward, and once slot 0 is taken the oldest is destroyed to make room. Traced from
        /// empty: A goes to slot 2, then B to 1, then C to 0. Adding D destroys A, shifts to [null,
        /// C, B], then places D, giving [D, C, B].
        /// </summary>
        public void AddMoneyAnimation(int totalMoney, int rateNum, bool isUp)
        {
            // A new pop-up restarts the 3 s timer, so Update retires nothing while pop-ups keep
            // coming.
            HideTime = 3;
            // With all slots full, this shift frees slot 0 and drops the entry in slot 2.
            if (MoneyAnimations[0] != null)
            {
                if (MoneyAnimations[2] != null)
                {
                    Destroy(MoneyAnimations[2]);
                }
                for (int i = 2; i >= 1; i--)
                {
                    MoneyAnimations[i] = MoneyAnimations[i - 1];
                }
                MoneyAnimations[0] = null;
            }
            IsMoneyRed = !IsMoneyRed;
            GameObject obj;
            if (isUp)
            {
                obj = Instantiate(GameUIManager_42000106.Instance.Pre_MoneyAniUp) as GameObject;
            }
            else
            {
                obj = Instantiate(GameUIManager_42000106.Instance.Pre_MoneyAniDown) as GameObject;
            }
            // Puts the new object just below the first occupied slot (scanning slots 1 and 2),
            // destroying whatever that lower slot held.
            bool isAdd = false;
            for (int i = 1; i <= 2; i++)
            {
                if (MoneyAnimations[i] != null)
                {
                    if (MoneyAnimations[i - 1])
                    {
                        Destroy(MoneyAnimations[i - 1]);
                    }
                    MoneyAnimations[i - 1] = obj;
                    isAdd = true;
                    break;
                }
            }
            // Empty array case: the first pop-up goes to slot 2.
            if (!isAdd)
            {
                if (MoneyAnimations[2])
                {
                    Destroy(MoneyAnimations[2]);
                }
                MoneyAnimations[2] = obj;
            }
            // Reparents each entry to the anchor for its current slot and resets its local
            // transform, so shifted entries move to their new positions.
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

            // Started after placement, so the effect begins already under its anchor.
            obj.GetComponent<UIMoneyEffect_42000106>().InitData(totalMoney, rateNum, IsMoneyRed, isUp, this);
        }
        /// <summary>
        /// Destroys the entry in the higher occupied slot of 2 and 1, shifts every slot up by one
        /// index, clears slot 0 and re-anchors what remains. It stops after the first match, so
        /// each call removes one pop-up.
        /// </summary>
        public void ShowMoney()
        {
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
                    //恢复一下位置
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
                    break;
                }
            }
        }

        /// <summary>
        /// 设置当前炮台数字，并且显示炮台队形
        /// </summary>
        /// <param name="gunLevel"></param>
        public GameObject ChangeGunLevel(int gunLevel, bool isTwo)
        {
            // Shows only the chosen gun group and returns it, so ShotGun can play that group's
            // recoil tween.
            UILbl_GunLevel.text = gunLevel.ToString();
            if (isTwo)
            {
                Obj_Gun_Two.SetActive(true);
                Obj_Gun_Three.SetActive(false);
                return Obj_Gun_Two;
            }
            else
            {
                Obj_Gun_Three.SetActive(true);
                Obj_Gun_Two.SetActive(false);
                return Obj_Gun_Three;
            }
        }
        /// <summary>
        /// 设置锁鱼
        /// </summary>
        /// <param name="targetFish"></param>
        public void SetLockFish(Fish_42000106 targetFish)
        {
            // A new lock always drops the previous preview first, even when the new target is null
            // or not yet hittable.
            if (FollowTargetCloneFishObj != null)
            {
                Destroy(FollowTargetCloneFishObj);
            }
            // A fish that can't be hit yet is only recorded here; Update calls this method again
            // once it becomes hittable and no clone exists.
            if (targetFish != null && !targetFish.IsCanHit)
            {
                FollowTargetFish = targetFish;
                return;
            }
            // Before moving the local player's lock, markers of other seats on the old fish are
            // shown again, since the local lock had hidden them.
            if (IsMyGroup && FollowTargetFish != null)
            {
                for (int i = 0; i < GameUIManager_42000106.Instance.PlayerGroups.Length; i++)
                {
                    if (FollowTargetFish.Equals(GameUIManager_42000106.Instance.PlayerGroups[i].FollowTargetFish) && !GameUIManager_42000106.Instance.PlayerGroups[i].IsMyGroup)
                    {
                        GameUIManager_42000106.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                    }
                }
            }
            if (targetFish != null)
            {
                // The clone is created at Clone_Fish_Depth (215) with its own flags; the null
                // check that follows covers the case where no clone was produced.
                FollowTargetCloneFishObj = GameUIManager_42000106.Instance.CreateFish(targetFish.FishData, targetFish.FishPointList, Clone_Fish_Depth, false, false, true);
                if (FollowTargetCloneFishObj != null)
                {
                    Obj_ShotTarget.SetActive(true);
                    Trans_Aim.gameObject.SetActive(true);
                    UITexture_Aim.gameObject.SetActive(true);

                    // Keeps one marker per fish. The local seat hides other seats' markers on this
                    // fish, and another seat hides its own marker if the local player already
                    // locked the same fish.
                    if (IsMyGroup)
                    {
                        for (int i = 0; i < GameUIManager_42000106.Instance.PlayerGroups.Length; i++)
                        {
                            if (targetFish.Equals(GameUIManager_42000106.Instance.PlayerGroups[i].FollowTargetFish) && !GameUIManager_42000106.Instance.PlayerGroups[i].IsMyGroup)
                            {
                                GameUIManager_42000106.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(false);
                            }
                        }
                    }
                    else if (targetFish.Equals(GameUIManager_42000106.Instance.MyPlayerGroup.FollowTargetFish))
                    {
                        Trans_Aim.gameObject.SetActive(false);
                    }

                    
                    // Turns the clone into a still image with no collider and with its fish script
                    // disabled, so it can't be hit or move. Its child object is forced on, and it
                    // sits at the origin of the preview slot.
                    FollowTargetCloneFishObj.collider.enabled = false;
                    FollowTargetCloneFishObj.GetComponent<Fish_42000106>().MyChildObj.SetActive(true);
                    FollowTargetCloneFishObj.GetComponent<Fish_42000106>().enabled = false;
                    FollowTargetCloneFishObj.transform.parent = Obj_ShotTarget.transform;
                    FollowTargetCloneFishObj.transform.localPosition = Vector3.zero;

                    if (label_target_fish_beilv != null)
                    {
                        // Kinds 18 and up, and group values 100 or 99, show "???" instead of a
                        // multiplier.
                        if (targetFish.FishData.btFishKind >=18 || targetFish.FishData.FishKindGroup2 ==100|| targetFish.FishData.FishKindGroup2 == 99)
                        {
                            label_target_fish_beilv.text = "???";
                        }
                        else
                        {
                            // The config table is indexed by kind minus one, so kind 1 reads entry
                            // 0; kinds in this branch are assumed to start at 1.
                            label_target_fish_beilv.text = string.Format("x{0}", GameManager_42000106.Instance.ConfigData.fishTypeBaseMul[targetFish.FishData.btFishKind - 1].nBaseMultiple);

                        }

                        // Depth 216 is one above the clone's 215, so the label draws over the fish
                        // preview.
                        label_target_fish_beilv.depth = 216;
                    }
                        


                    // Special fish use a (0, 90, 0) rotation and are lowered 15 units. Other fish
                    // use (-90, 90, 0), and only kinds 21, 22, 9, 10 and those below 6 are
                    // lowered.
                    if (targetFish.IsSpecailFish(targetFish.FishData.btFishKind))
                    {
                        FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(0, 90, 0);
                        FollowTargetCloneFishObj.transform.localPosition = new Vector3(FollowTargetCloneFishObj.transform.localPosition.x, FollowTargetCloneFishObj.transform.localPosition.y - 15, FollowTargetCloneFishObj.transform.localPosition.z);
                    }
                    else
                    {
                        FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(-90, 90, 0);
                        if (targetFish.FishData.btFishKind == 21 || targetFish.FishData.btFishKind == 22 || targetFish.FishData.btFishKind < 6 || targetFish.FishData.btFishKind == 9 || targetFish.FishData.btFishKind == 10)
                        {
                            FollowTargetCloneFishObj.transform.localPosition = new Vector3(FollowTargetCloneFishObj.transform.localPosition.x, FollowTargetCloneFishObj.transform.localPosition.y - 15, FollowTargetCloneFishObj.transform.localPosition.z);
                        }
                    }

                    // Scaling runs last, after the clone has its final parent, rotation and
                    // position.
                    FollowTargetCloneFishObj.GetComponent<Fish_42000106>().SetTargetFishScale();
                }
            }
            else
            {
                Trans_Aim.gameObject.SetActive(false);
                UITexture_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
            }
            // Stored after the marker handling above, which still needed the previous value of
            // FollowTargetFish.
            FollowTargetFish = targetFish;
        }
        /// <summary>
        /// 设置能量炮
        /// </summary>
        /// <param name="flag"></param>
        public void SetPower(byte flag)
        {
            // The power sprite is visible for any nonzero flag; its sprite name changes only for
            // flag 1, in the PowerFlag setter.
            PowerFlag = flag;
            bool isShow = flag != 0;
            UISprite_Power.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// Setting the flag also restyles both gun sprites. Flag 1 picks the B set and the energy
        /// cannon icon, while any other value, including 2, picks the A set.
        /// </summary>
        public byte PowerFlag
        {
            get
            {
                return _PowerFlag;
            }
            set
            {
                _PowerFlag = value;
                if (_PowerFlag == 1)
                {
                    if (UISprite_GunTwo)
                    {
                        UISprite_GunTwo.spriteName = "UI_Gun_B1";
                    }
                    if (UISprite_GunThree)
                    {
                        UISprite_GunThree.spriteName = "UI_Gun_B2";
                    }
                    UISprite_Power.spriteName = "UI_Game_Nengliangpao";
                }
                else
                {
                    if (UISprite_GunTwo)
                    {
                        UISprite_GunTwo.spriteName = "UI_Gun_A1";
                    }
                    if (UISprite_GunThree)
                    {
                        UISprite_GunThree.spriteName = "UI_Gun_A2";
                    }
                }
            }
        }

        /// <summary>
        /// Adds a signed amount and clamps at zero. For example, a balance of 5 with money -8 gives
        /// -3, which becomes 0, and then the labels and BaoJi state refresh.
        /// </summary>
        public void ChangeMoney(int money)
        {
            UserInfo.iMoney += money;
            if (UserInfo.iMoney < 0)
            {
                UserInfo.iMoney = 0;
            }
            UpDateUserInfo();
        }

        /// <summary>
        /// 炮台开火
        /// </summary>
        /// <param name="isTwo"></param>
        /// <param name="bulletID"></param>
        /// <param name="gunLevel"></param>
        public void ShotGun(bool isTwo, ushort bulletID, int gunLevel, float zRotation, bool JiQiRen, byte ChairID)
        {
            // The shot cost equals the gun level and is deducted before the throttle check, so a
            // throttled shot from another player still costs coins.
            ChangeMoney(-gunLevel);

            // The local player's shots are never throttled; other seats show at most one bullet
            // per 0.04 s.
            if (!IsMyGroup)
            {
                if (ShotIntervalTime > 0)
                {
                    return;
                }
                ShotIntervalTime = 0.04f;
            }
            Transform perSpawnBullet;
            // Switches the visible gun group before firing and keeps its position tween, replayed
            // below as recoil.
            TweenPosition tp = ChangeGunLevel(gunLevel, isTwo).GetComponent<TweenPosition>();
            if (isTwo)
            {
                // The bullet prefab depends on barrel count (_2 or _3) and power mode (1 blue, 2
                // red, otherwise normal), and each barrel type has its own muzzle flash animation.
                if (PowerFlag == 1)
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_BulletBlue_2);
                }
                else if (PowerFlag == 2)
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_BulletRed_2);
                }
                else
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_Bullet_2);
                }
                UISpriteAni_Boom.enabled = true;
                UISpriteAni_Boom.ResetToBeginning();
            }
            else
            {
                if (PowerFlag == 1)
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_BulletBlue_3);
                }
                else if (PowerFlag == 2)
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_BulletRed_3);
                }
                else
                {
                    perSpawnBullet = GamePoolManager_42000106.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000106.Instance.Trans_Bullet_3);
                }
                UISpriteAni_Boom2.enabled = true;
                UISpriteAni_Boom2.ResetToBeginning();
            }
            // The bullet takes the muzzle's x and y with z fixed at 0, plus the muzzle's rotation,
            // and its scale is reset because pooled objects may return with another scale.
            perSpawnBullet.position = new Vector3(Trans_BulletPosition.position.x, Trans_BulletPosition.position.y, 0);
            perSpawnBullet.eulerAngles = Trans_BulletPosition.eulerAngles;
            perSpawnBullet.localScale = Vector3.one;
            tp.enabled = true;
            tp.ResetToBeginning();
            tp.PlayForward();

            Bullet_42000106 bullet = perSpawnBullet.GetComponent<Bullet_42000106>();
            // Without a locked fish, the server-given rotation aims the gun; with a lock, Update's
            // aim is kept.
            if (FollowTargetFish == null)
            {
                Parent_Gun.localEulerAngles = new Vector3(0, 0, zRotation);
            }
            // A duplicate bullet id keeps the first entry in the table, but the new bullet is
            // still initialised below.
            if (!DicBullets.ContainsKey(bulletID))
            {
                DicBullets.Add(bulletID, bullet);
            }
            // The muzzle position is converted into the bullet pool's local space before being
            // passed to the bullet.
            Vector3 pos = GamePoolManager_42000106.Instance.BulletSpawnPool.transform.InverseTransformPoint(Trans_BulletPosition.position);
           
            bullet.InitData(FollowTargetFish, this, pos, IsMyGroup, bulletID, PowerFlag, isTwo,JiQiRen,ChairID);

            // Once the table holds more than nBulletCountInSereen bullets, one bullet chosen at
            // random is destroyed, not the oldest.
            if (DicBullets.Count > GameManager_42000106.Instance.ConfigData.nBulletCountInSereen)
            {
                List<ushort> listKeys = new List<ushort>(DicBullets.Keys);
                ushort rdKey = listKeys[Random.Range(0, listKeys.Count)];
                DicBullets[rdKey].DestroyBullet();
            }
        }

        /// <summary>
        /// Turning competition mode on right away shows any score stored by ShowCompetitionScore
        /// while the mode was off.
        /// </summary>
        public void SetIsCompetition(bool _is)
        {
            is_competition = _is;
            if (temp_score > 0)
            {
                ShowCompetitionScore(temp_score);
            }
        }
        /// <summary>
        /// Full reset when the player drops out of a competition: the score badge, mode flag,
        /// stored score and any rank banner are cleared.
        /// </summary>
        public void CompetitionBreakLine()
        {
            if (Obj_CompetitionCostGold.activeSelf)
            {
                Obj_CompetitionCostGold.SetActive(false);
            }
            is_competition = false;
            temp_score = 0;
            if (Obj_CompetitionRank.activeSelf)
            {
                HideCompetitionRankGo();
            }
        }
        /// <summary>
        /// The mode flag and stored score work together: scores arriving while the flag is off wait
        /// in temp_score until SetIsCompetition(true).
        /// </summary>
        private bool is_competition = false;
        private int competition_cost_gold = 0;
        private int temp_score = 0;
        /// <summary>
        /// Starts the end-of-competition rank banner and leaves competition mode first, so later
        /// scores are stored instead of shown.
        /// </summary>
        public void ShowCompetitionRank(One_AwardCompetition _award)
        {
            SetIsCompetition(false);
            competition_cost_gold = 0;
            StartCoroutine(WaitShowCompetitionRank(_award, 0.2f));
        }
        private IEnumerator WaitShowCompetitionRank(One_AwardCompetition _award, float _interval_time)
        {
            // The delay grows with rank, with an extra 1.2 s after first place. Rank 1 waits 0.2 s
            // and rank 3 waits 1.2 + 0.6 = 1.8 s.
            yield return new WaitForSeconds((_award.rank > 1 ? 1.2f : 0) + _award.rank * _interval_time);

            // A banner that is already showing is left alone, so overlapping calls don't restart
            // it.
            if (!Obj_CompetitionRank.activeSelf)
            {
                Obj_CompetitionRank.SetActive(true);
                TweenPosition _tweener = Obj_CompetitionRank.GetComponent<TweenPosition>();
                Obj_CompetitionRank.GetComponent<TweenAlpha>().PlayForward();
                _tweener.PlayForward();
                Vector3 _start_loc_pos = Obj_CompetitionRank.transform.localPosition;

                UISprite _sprite_rank = Obj_CompetitionRank.transform.FindChild("PM_Target").GetComponent<UISprite>();
                _sprite_rank.spriteName = string.Format("UI_Game_NO_{0}", _award.rank);
                UILabel _label = Obj_CompetitionRank.transform.FindChild("Label").GetComponent<UILabel>();
                _label.text = string.Format("奖励{0}游戏币", _award.award + _award.returnBeas);
                // Ranks 1 and 2 get a coin burst when the slide-in tween finishes, and rank 1 also
                // scales its rank sprite and shows Sprite_HG.
                if (_award.rank == 1 || _award.rank == 2)
                {
                    _tweener.AddOnFinished(() =>
                    {
                        // The coin burst particle is created once, on first use, and reused by
                        // later banners.
                        if (particle_coin_boom == null)
                        {
                            GameObject _particle = Instantiate(GameUIManager_42000106.Instance.Dic_Assets_Particle["Particle_CoinBoom"]) as GameObject;
                            _particle.transform.parent = particle_coin_boom_parent;
                            _particle.transform.localScale = Vector3.one;
                            _particle.transform.localPosition = Vector3.zero;
                            particle_coin_boom = _particle.GetComponent<ParticleSystem>();
                        }
                        particle_coin_boom.gameObject.SetActive(true);
                        particle_coin_boom.Play(true);
                        if (_award.rank == 1)
                        {
                            _sprite_rank.GetComponent<TweenScale>().PlayForward();
                            Transform _hege = Obj_CompetitionRank.transform.FindChild("Sprite_HG");
                            _hege.gameObject.SetActive(true);
                            _hege.GetComponent<TweenScale>().PlayForward();
                        }
                    });
                }

                // The hide delay removes the show delay from 8 s, so every rank hides 8 s after
                // ShowCompetitionRank is called. Rank 1 waits 0.2 + 7.8, and rank 3 waits 1.8 +
                // 6.2.
                StartCoroutine(HideCompetitionRank(8-_interval_time * _award.rank - (_award.rank > 1 ? 1.2f : 0)));
            }
        }

        
        private IEnumerator HideCompetitionRank(float _time)
        {
            yield return new WaitForSeconds(_time);
            HideCompetitionRankGo();
        }


        /// <summary>
        /// Restores the banner and its child tweens to their start state so the next
        /// ShowCompetitionRank plays from the beginning.
        /// </summary>
        private void HideCompetitionRankGo()
        {
            Obj_CompetitionRank.SetActive(false);
            Obj_CompetitionRank.GetComponent<TweenPosition>().ResetToBeginning();
            Obj_CompetitionRank.GetComponent<TweenPosition>().enabled = false;
            // Clearing the finish callbacks keeps a coin-burst callback from an earlier banner
            // from piling up on the next one.
            Obj_CompetitionRank.GetComponent<TweenPosition>().onFinished.Clear();
            Obj_CompetitionRank.GetComponent<TweenAlpha>().ResetToBeginning();
            Obj_CompetitionRank.GetComponent<TweenAlpha>().enabled = false;
            Transform _hege = Obj_CompetitionRank.transform.FindChild("Sprite_HG");
            _hege.gameObject.SetActive(false);
            _hege.GetComponent<TweenScale>().ResetToBeginning();
            _hege.GetComponent<TweenScale>().enabled = false;
            Transform _rank = Obj_CompetitionRank.transform.FindChild("PM_Target");
            _rank.GetComponent<TweenScale>().ResetToBeginning();
            _rank.GetComponent<TweenScale>().enabled = false;
        }

        /// <summary>
        /// Outside competition mode the score is only stored. Inside it, the badge is shown with
        /// the score, for example 30 shows "x30".
        /// </summary>
        public void ShowCompetitionScore(int _score)
        {
            if (!is_competition)
            {
                //先暂存，当轮到自己调用赢取红包时赋值，
                temp_score = _score;
                return;
            }
            if (!Obj_CompetitionCostGold.activeSelf)
            {
                Obj_CompetitionCostGold.SetActive(true);
            }
            UILabel _label = Obj_CompetitionCostGold.transform.FindChild("Label").GetComponent<UILabel>();
            _label.text = string.Format("x{0}", _score);
        }

        /// <summary>
        /// Hides the score badge and drops any stored score, but leaves competition mode as it is.
        /// </summary>
        public void CompetitionOver()
        {
            Obj_CompetitionCostGold.SetActive(false);
            temp_score = 0;
        }

        /// <summary>
        /// Shows the combo indicator with the given count, replays its animation and starts a
        /// coroutine that hides it 2 s later.
        /// </summary>
        public void DoubleHit(int _count)
        {
            if (!trans_dounble_hit.gameObject.activeSelf)
            {
                trans_dounble_hit.gameObject.SetActive(true);
            }
            Animation _anim = trans_dounble_hit.GetComponent<Animation>();
            _anim.Play("LJ_Animations");
            label_double_hit_count.text = _count.ToString();

            StopCoroutine(DoubleHitAnimationPlayOver());
            StartCoroutine(DoubleHitAnimationPlayOver());
        }

        /// <summary>
        /// Hides the combo indicator after a 2 s wait.
        /// </summary>
        private IEnumerator DoubleHitAnimationPlayOver()
        {
            yield return new WaitForSeconds(2);
            trans_dounble_hit.gameObject.SetActive(false);
        }
    }
}
