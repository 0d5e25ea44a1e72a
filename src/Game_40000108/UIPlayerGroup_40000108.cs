/*
 * Drives one seat's part of the screen. Init hides the seat, and ShowUserInfo fills it when a
 * player sits down. After that, the game calls ShotGun, ChangeMoney, SetLockFish,
 * AddMoneyAnimation and the other show methods as events arrive. Update ticks the shared timers
 * (shot throttle, reward banner, own-seat flash, coin hide) and turns the cannon toward a locked
 * fish. ChangeGunShoot_40000108 sits on the cannon buttons and sends cannon changes only for the
 * player's own seat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_40000108
{
    public class UIPlayerGroup_40000108 : MonoBehaviour
    {
        /// <summary>
        /// Depth that SetLockFish passes to CreateFish for the still copy shown in the target box.
        /// </summary>
        private const int Clone_Fish_Depth = 215;

        /// <summary>
        /// ShowUserInfo replaces this, and ChangeMoney then changes its iMoney in place.
        /// </summary>
        public SUserBaseInfo UserInfo = new SUserBaseInfo();
        public GameObject Effect_Flash;
        public GameObject Obj_Gun_Two;
        public GameObject Obj_Gun_Three;
        public GameObject Obj_ShotTarget;
        public GameObject Obj_BigMoneyReward;
        public GameObject Obj_SmallMoneyReward;
        public GameObject Obj_UpEXPLevelAni;
        public Transform Parent_Gun;
        public Transform Trans_BulletPosition;
        public Transform Trans_Center;
        public UISpriteAnimation UISpriteAni_Boom;
        public UISpriteAnimation UISpriteAni_Boom2;
        public Transform Trans_Aim;
        public UILabel UILbl_GunLevel;
        public UILabel UILbl_NickName;
        public UILabel UILbl_LeftBullet;
        public UILabel UILbl_SmallMoneyReward;
        public UILabel UILbl_BigMoneyReward;
        public UILabel UILbl_Aim;
        public UISprite UISprite_Power;
        [HideInInspector]
        public bool IsMyGroup = false;
        [HideInInspector]
        public Fish_40000108 FollowTargetFish;
        /// <summary>
        /// The still copy built by SetLockFish. Update treats null as "lock not shown yet" and
        /// destroys the copy when the lock ends.
        /// </summary>
        private GameObject FollowTargetCloneFishObj;
        public Transform[] Parent_MoneyAnimations;
        [HideInInspector]
        public GameObject[] MoneyAnimations;
        [HideInInspector]
        public Dictionary<ushort, Bullet_40000108> DicBullets = new Dictionary<ushort, Bullet_40000108>();
        // 0-2 are the bottom seats, 3-5 the top ones.
        [HideInInspector]
        public int Direction;
        /// <summary>
        /// Init works out Trans_Center once in Parent_FirstUI space, so Update can compare it with
        /// fish positions in the same space.
        /// </summary>
        [HideInInspector]
        public Vector3 LocalTransCenterPos;
        [HideInInspector]
        public int HelJiQiRen_ID = 0;
        public ChangeGunShoot_40000108 rightbutton;
        public ChangeGunShoot_40000108 leftbutton;

        /// <summary>
        /// 0 means the normal cannon. ShotGun picks the blue bullets only when this is 1, while
        /// IsNormalFlag and SetPower treat every non-zero value as the energy cannon.
        /// </summary>
        private byte _PowerFlag = 0;
        /// <summary>
        /// Seconds left before another seat's shot may be drawn again.
        /// </summary>
        private float ShotIntervalTime = 0;
        private float MoneyRewardTime = 0;
        private float MyFlashEffectTime = 0;
        /// <summary>
        /// Counts down from 3 s. AddMoneyAnimation resets it, and it is reset again after each
        /// hide.
        /// </summary>
        private float HideTime = 3;
        /// <summary>
        /// Flipped for each new coin animation and passed to InitData, so successive animations
        /// alternate.
        /// </summary>
        private bool IsMoneyRed = false;
        private Transform trans_dounble_hit;
        private UILabel label_double_hit_count;

        public bool IsNormalFlag
        {
            get { return _PowerFlag == 0; }
        }

        void Start()
        {
            // Start runs once, so the combo display found here stays for the life of the seat, and
            // DoubleHit depends on it.
            trans_dounble_hit = transform.FindChild("LianJi_Flash");
            label_double_hit_count = trans_dounble_hit.FindChild("Label_Num").GetComponent<UILabel>();
            trans_dounble_hit.gameObject.SetActive(false);
        }

        /// <summary>
        /// The seat stays hidden until a player sits on it (ShowUserInfo).
        /// </summary>
        public void Init()
        {
            HideAllUI();
            gameObject.SetActive(false);
            // Fresh empty slots on each Init, which drops the references to any earlier coin
            // animations.
            MoneyAnimations = new GameObject[3];
            // In Parent_FirstUI space, where Update also takes the fish positions.
            LocalTransCenterPos = GameUIManager_40000108.Instance.Parent_FirstUI.InverseTransformPoint(Trans_Center.position);
        }

        private void HideAllUI()
        {
            UISpriteAni_Boom.enabled = false;
            Effect_Flash.SetActive(false);
            Obj_Gun_Two.SetActive(false);
            Obj_Gun_Three.SetActive(false);
            UISprite_Power.gameObject.SetActive(false);
            Obj_ShotTarget.SetActive(false);
            Trans_Aim.gameObject.SetActive(false);
            Obj_BigMoneyReward.SetActive(false);
            Obj_SmallMoneyReward.SetActive(false);
        }

        void OnEnable()
        {
            // Restarted on every activation, so the buttons follow IsMyGroup each time the seat is
            // shown again.
            StartCoroutine(SetButtonOff());
        }

        /// <summary>
        /// Waits a step so that ShowUserInfo has set IsMyGroup; only the own seat shows the cannon buttons.
        /// </summary>
        IEnumerator SetButtonOff()
        {
            yield return new WaitForFixedUpdate();
            if (rightbutton)
            {
                rightbutton.gameObject.SetActive(IsMyGroup);
            }
            if (leftbutton)
            {
                leftbutton.gameObject.SetActive(IsMyGroup);
            }
        }

        public void ShowUserInfo(SUserBaseInfo userInfo, bool isMy)
        {
            HideAllUI();
            UserInfo = userInfo;
            // A new table for the new occupant, so bullet ids from the previous player are no
            // longer counted.
            DicBullets = new Dictionary<ushort, Bullet_40000108>();
            if (GameManager_40000108.Instance.HasReceiveConfigData)
            {
                // The starting cannon is the first level and barrel count in the config. Without
                // config data, no cannon shows until ChangeGunLevel runs.
                UILbl_GunLevel.text = GameManager_40000108.Instance.ConfigData.nCannonLevelValList[0].ToString();
                if (GameManager_40000108.Instance.ConfigData.nCannonShowNumList[0] == 2)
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
            PowerFlag = 0;
            MyFlashEffectTime = 0;
            // SetButtonOff reads this one fixed step after activation.
            IsMyGroup = isMy;
            Effect_Flash.SetActive(isMy);
            if (isMy)
            {
                // The own seat flashes for 10 s and has a green marker with a leading zero ("01").
                MyFlashEffectTime = 10;
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Green";
                // Example: iDeskStation 0 shows "01" on the own seat and "1" on the others.
                UILbl_Aim.text = "0" + (UserInfo.iDeskStation + 1).ToString();
            }
            else
            {
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Blue";
                UILbl_Aim.text = (UserInfo.iDeskStation + 1).ToString();
            }
        }

        public void UpDateUserInfo()
        {
            UILbl_LeftBullet.text = UserInfo.iMoney.ToString();
            // Only the own seat copies its money into the settlement panel, and only while that
            // panel exists.
            if (IsMyGroup && GameUIManager_40000108.Instance.UI_Settlement)
            {
                GameUIManager_40000108.Instance.UI_Settlement.ReSetMyMoney(UserInfo.iMoney);
            }
        }

        public void ShowExpInfo()
        {
        }

        /// <summary>
        /// Runs as a coroutine. It stores the new level and experience at once. On an upgrade it
        /// plays the level-up animation for 2 s before refreshing.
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

        void Update()
        {
            // The oldest coin animation is told to hide every 3 s without a new one.
            if (HideTime > 0)
            {
                HideTime -= Time.deltaTime;
            }
            else
            {
                // Slot 2 holds the oldest animation. Its own component is asked to hide it rather
                // than it being destroyed here.
                if (MoneyAnimations != null && MoneyAnimations[2] != null)
                {
                    MoneyAnimations[2].GetComponent<UIMoneyEffect_40000108>().HideObject();
                }
                HideTime = 3;
            }
            // A locked, hittable fish turns the cannon toward it and carries the aim marker.
            if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanHit)
            {
                // A lock set while the fish was not yet hittable has no copy. Once the fish can be
                // hit, SetLockFish runs again here to build one.
                if (FollowTargetCloneFishObj == null)
                {
                    SetLockFish(FollowTargetFish);
                }
                Vector3 fishPos = GameUIManager_40000108.Instance.Parent_FirstUI.InverseTransformPoint(FollowTargetFish.transform.position);
                // The center takes the fish's z, so the direction lies in the x-y plane.
                // Vector3.Angle is unsigned, 0 to 180. Example: a fish straight above gives angle
                // 90 and z 0 for both rows. A fish to the right gives angle 0, so a bottom seat
                // (Direction ≤ 2) gets -90 and a top seat gets 90.
                Vector3 dir = (fishPos - new Vector3(LocalTransCenterPos.x, LocalTransCenterPos.y, fishPos.z)).normalized;
                float angle = Vector3.Angle(dir, Vector3.right);
                Parent_Gun.localEulerAngles = new Vector3(0, 0, Direction <= 2 ? angle - 90 : 90 - angle);
                Trans_Aim.position = FollowTargetFish.transform.position;
            }
            else if (FollowTargetCloneFishObj != null)
            {
                Destroy(FollowTargetCloneFishObj);
                Trans_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
                FollowTargetFish = null;
            }
            if (ShotIntervalTime > 0)
            {
                ShotIntervalTime -= Time.deltaTime;
            }
            if (MoneyRewardTime > 0)
            {
                MoneyRewardTime -= Time.deltaTime;
                // The banner from ShowMoneyRewardEffect hides once its time runs out.
                if (MoneyRewardTime <= 0)
                {
                    Obj_SmallMoneyReward.SetActive(false);
                    Obj_BigMoneyReward.SetActive(false);
                }
            }
            if (MyFlashEffectTime > 0)
            {
                MyFlashEffectTime -= Time.deltaTime;
                if (MyFlashEffectTime <= 0)
                {
                    Effect_Flash.SetActive(false);
                }
            }
        }

        public void ShowMoneyRewardEffect(int totalMoney, bool isBig)
        {
            Obj_SmallMoneyReward.SetActive(!isBig);
            Obj_BigMoneyReward.SetActive(isBig);
            if (isBig)
            {
                UILbl_BigMoneyReward.text = totalMoney.ToString();
            }
            else
            {
                UILbl_SmallMoneyReward.text = totalMoney.ToString();
            }
            // Each call restarts the 5 s, so a new reward keeps the banner up.
            MoneyRewardTime = 5;
        }

        /// <summary>
        /// Three slots of coin animations: a new one pushes the older ones toward slot 2, and one pushed out is destroyed.
        /// </summary>
        public void AddMoneyAnimation(int totalMoney, int rateNum, bool isUp)
        {
            HideTime = 3;
            // If slot 0 is taken, the oldest animation is destroyed and the others move up one
            // slot. Example: [A,B,C] becomes [null,A,B] and C is destroyed.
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
            GameObject obj = Instantiate(isUp ? GameUIManager_40000108.Instance.Pre_MoneyAniUp : GameUIManager_40000108.Instance.Pre_MoneyAniDown) as GameObject;
            bool isAdd = false;
            // The new object goes into the slot just before the first filled one. Example:
            // [null,A,B] puts it in slot 0, and [null,null,B] puts it in slot 1. With all slots
            // empty, the branch below puts it in slot 2.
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
            if (!isAdd)
            {
                if (MoneyAnimations[2])
                {
                    Destroy(MoneyAnimations[2]);
                }
                MoneyAnimations[2] = obj;
            }
            PlaceMoneyAnimations();
            // InitData runs after placement, so the new animation already sits under its slot's
            // parent.
            obj.GetComponent<UIMoneyEffect_40000108>().InitData(totalMoney, rateNum, IsMoneyRed, isUp, this);
        }

        /// <summary>
        /// Removes the furthest coin animation and moves the others down one slot.
        /// </summary>
        public void ShowMoney()
        {
            // Scans from the oldest slot, destroys only the first filled one found, then shifts
            // every slot toward 2. Example: [null,A,B] destroys B and becomes [null,null,A].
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
                    PlaceMoneyAnimations();
                    break;
                }
            }
        }

        private void PlaceMoneyAnimations()
        {
            for (int i = 0; i < 3; i++)
            {
                if (MoneyAnimations[i] != null)
                {
                    // Reparenting and zeroing the local pose puts each animation exactly on its
                    // slot's anchor.
                    MoneyAnimations[i].transform.parent = Parent_MoneyAnimations[i];
                    MoneyAnimations[i].transform.localPosition = Vector3.zero;
                    MoneyAnimations[i].transform.localEulerAngles = Vector3.zero;
                    MoneyAnimations[i].transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Shows the cannon value and the two- or three-barrel cannon, and returns the one shown.
        /// </summary>
        public GameObject ChangeGunLevel(int gunLevel, bool isTwo)
        {
            UILbl_GunLevel.text = gunLevel.ToString();
            Obj_Gun_Two.SetActive(isTwo);
            Obj_Gun_Three.SetActive(!isTwo);
            return isTwo ? Obj_Gun_Two : Obj_Gun_Three;
        }

        /// <summary>
        /// Locks a fish: a still-unhittable fish is only remembered; otherwise a still copy of it is shown in the target box.
        /// </summary>
        public void SetLockFish(Fish_40000108 targetFish)
        {
            // Any old copy is removed first, whatever the new target is.
            if (FollowTargetCloneFishObj != null)
            {
                Destroy(FollowTargetCloneFishObj);
            }
            // Returns before a copy is built. Update completes the lock once the fish can be hit.
            if (targetFish != null && !targetFish.IsCanHit)
            {
                FollowTargetFish = targetFish;
                return;
            }
            if (targetFish != null)
            {
                FollowTargetCloneFishObj = GameUIManager_40000108.Instance.CreateFish(targetFish.FishData, targetFish.FishPointList, Clone_Fish_Depth, false, false);
                if (FollowTargetCloneFishObj != null)
                {
                    Obj_ShotTarget.SetActive(true);
                    Trans_Aim.gameObject.SetActive(true);
                    Fish_40000108 cloneFish = FollowTargetCloneFishObj.GetComponent<Fish_40000108>();
                    // The copy's collider and Fish component are turned off, so it can't be hit
                    // and stays where it is placed in the target box.
                    FollowTargetCloneFishObj.GetComponent<Collider>().enabled = false;
                    cloneFish.MyChildObj.SetActive(true);
                    cloneFish.enabled = false;
                    FollowTargetCloneFishObj.transform.parent = Obj_ShotTarget.transform;
                    FollowTargetCloneFishObj.transform.localPosition = Vector3.zero;
                    FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(-90, 90, 0);
                }
            }
            else
            {
                // A null target clears the lock and hides the box and marker.
                Trans_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
            }
            FollowTargetFish = targetFish;
        }

        /// <summary>
        /// 设置能量炮 (flag 0 normal, otherwise the energy cannon).
        /// </summary>
        public void SetPower(byte flag)
        {
            PowerFlag = flag;
            UISprite_Power.gameObject.SetActive(flag != 0);
        }

        public byte PowerFlag
        {
            get { return _PowerFlag; }
            set { _PowerFlag = value; }
        }

        /// <summary>
        /// Money shown never goes below zero.
        /// </summary>
        public void ChangeMoney(int money)
        {
            // Example: 30 money and a change of -50 gives -20, which is shown as 0.
            UserInfo.iMoney += money;
            if (UserInfo.iMoney < 0)
            {
                UserInfo.iMoney = 0;
            }
            UpDateUserInfo();
        }

        /// <summary>
        /// 炮台开火: takes the shot's cost off the money shown, spawns the bullet at the muzzle and keeps at most
        /// nBulletCountInSereen bullets of this seat on screen. Other seats' shots are drawn at most every 0.04 s.
        /// </summary>
        public void ShotGun(bool isTwo, ushort bulletID, int gunLevel, float zRotation, bool JiQiRen, int ChairID)
        {
            // The cost is taken before the throttle below, so a shot that is not drawn still
            // lowers the money. Example: gunLevel 10 takes 10.
            ChangeMoney(-gunLevel);
            if (!IsMyGroup)
            {
                if (ShotIntervalTime > 0)
                {
                    return;
                }
                // Another seat's shots are drawn at most once per 0.04 s, and shots inside that
                // window are only not drawn.
                ShotIntervalTime = 0.04f;
            }
            TweenPosition tp = ChangeGunLevel(gunLevel, isTwo).GetComponent<TweenPosition>();
            GamePoolManager_40000108 pool = GamePoolManager_40000108.Instance;
            Transform bulletTrans;
            if (isTwo)
            {
                // PowerFlag 1 picks the blue bullet with the same barrel count.
                bulletTrans = pool.BulletSpawnPool.Spawn(PowerFlag == 1 ? pool.Trans_BulletBlue_2 : pool.Trans_Bullet_2);
                UISpriteAni_Boom.enabled = true;
                UISpriteAni_Boom.ResetToBeginning();
            }
            else
            {
                bulletTrans = pool.BulletSpawnPool.Spawn(PowerFlag == 1 ? pool.Trans_BulletBlue_3 : pool.Trans_Bullet_3);
                UISpriteAni_Boom2.enabled = true;
                UISpriteAni_Boom2.ResetToBeginning();
            }
            // Only x and y come from the muzzle, and z is forced to 0.
            bulletTrans.position = new Vector3(Trans_BulletPosition.position.x, Trans_BulletPosition.position.y, 0);
            bulletTrans.eulerAngles = Trans_BulletPosition.eulerAngles;
            bulletTrans.localScale = Vector3.one;
            if (tp)
            {
                tp.enabled = true;
                tp.ResetToBeginning();
                tp.PlayForward();
            }
            Bullet_40000108 bullet = bulletTrans.GetComponent<Bullet_40000108>();
            // With a lock, Update aims at the fish; otherwise the shot's own angle sets the cannon.
            if (FollowTargetFish == null)
            {
                Parent_Gun.localEulerAngles = new Vector3(0, 0, zRotation);
            }
            // A repeated id keeps the first bullet in the table, but the new bullet is still
            // initialised below.
            if (!DicBullets.ContainsKey(bulletID))
            {
                DicBullets.Add(bulletID, bullet);
            }
            bullet.InitData(FollowTargetFish, this, bulletID, isTwo, JiQiRen, (byte)ChairID);
            // Over the cap, one bullet picked at random, possibly the new one, is destroyed.
            // Example: with a cap of 20, the 21st bullet makes one of the 21 go.
            if (DicBullets.Count > GameManager_40000108.Instance.ConfigData.nBulletCountInSereen)
            {
                List<ushort> keys = new List<ushort>(DicBullets.Keys);
                DicBullets[keys[Random.Range(0, keys.Count)]].DestroyBullet();
            }
        }

        public void DoubleHit(int _count)
        {
            if (!trans_dounble_hit.gameObject.activeSelf)
            {
                trans_dounble_hit.gameObject.SetActive(true);
            }
            // Each hit restarts both the animation and the 2 s hide, so rapid hits keep the
            // display on.
            trans_dounble_hit.GetComponent<Animation>().Play("LJ_Animations");
            label_double_hit_count.text = _count.ToString();
            // Stopped by name so that only the latest timer hides the display. The string form
            // lets StopCoroutine find a coroutine started by name.
            StopCoroutine("DoubleHitAnimationPlayOver");
            StartCoroutine("DoubleHitAnimationPlayOver");
        }

        private IEnumerator DoubleHitAnimationPlayOver()
        {
            yield return new WaitForSeconds(2);
            trans_dounble_hit.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 挂在换炮按键上: the own seat's buttons change the cannon level, unless the energy cannon is on or the chat is open.
    /// </summary>
    public class ChangeGunShoot_40000108 : MonoBehaviour
    {
        public enum ButtonStyle { leftbutton, lightbutton };
        public ButtonStyle button_type = ButtonStyle.leftbutton;
        private UIPlayerGroup_40000108 MyUIPlayerGroup;

        public void OnClick()
        {
            if (MyUIPlayerGroup == null)
            {
                // Looked up on the first click, so the button must be a direct child of the seat.
                MyUIPlayerGroup = transform.parent.GetComponent<UIPlayerGroup_40000108>();
            }
            // The left button passes true and the other button passes false.
            if (MyUIPlayerGroup.IsMyGroup && MyUIPlayerGroup.IsNormalFlag && GameUIManager_40000108.Instance.UI_Chat == null)
            {
                GameUIManager_40000108.Instance.ChangGunCode(button_type == ButtonStyle.leftbutton);
            }
        }
    }
}
