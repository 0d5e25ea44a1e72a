/*
 * Runs one seat's panel on the fish table: its gun, money label, aim markers, shot effects, score
 * counter and competition rank display. Init stores the seat index and hides the panel, Start
 * finds child objects on first activation, and ShowUserInfo fills the panel for the seated user.
 * Each frame, Update turns the gun toward the locked fish and moves the aim marker, then clears
 * the lock when the fish dies or can no longer be locked. ShotGun takes money unless the current
 * gun status is free, spawns a pooled bullet and runs effects for that status. Aim markers are
 * coordinated across every group in GameUIManager's PlayerGroups, so that only one marker shows
 * per fish and the local player's marker wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_42000116
{
    /// <summary>
    /// One instance exists per seat; GameUIManager reaches them through PlayerGroups and
    /// MyPlayerGroup, and SetLockFish and Update read and toggle other instances' Trans_Aim.
    /// </summary>
    public class UIPlayerGroup_42000116 : MonoBehaviour
    {
        /// <summary>
        /// The integer values 0 to 4 are the gun status numbers used everywhere in this class and
        /// are also the indices into Obj_Gun_List.
        /// </summary>
        public enum GunStatusEnum
        {
            Normal,
            DaoDan,
            Fire,
            ZuanTou,
            Railgun,
        }

        private const int Clone_Fish_Depth = 15; //添加的鱼动画    

        public SUserBaseInfo UserInfo = new SUserBaseInfo();

        /// <summary>
        /// Indexed by gun status: the entry equal to _gunStatus is shown and the rest are hidden.
        /// AddNoneedEffect uses entries 3 and 4, so the list needs at least five entries.
        /// ChangeFireGunSprite expects the first child of entry 2 to carry a UISpriteAnimation.
        /// </summary>
        public List<GameObject> Obj_Gun_List;
        public GameObject DaoDanNormalGO;
        public UISpriteAnimation DaoDanShotAnim; //限时导弹炮Anim
        public UISpriteAnimation DaoDanDanJiaAnim; //弹夹Anim
        [HideInInspector]
        public GameObject CurShowGun; //当前炮
        public GameObject Obj_ShotTarget; //瞄准框
        public Transform Parent_Gun;
        public Transform Trans_BulletPosition;
        public Transform Trans_Center;
        public Transform Trans_Aim;
        public UILabel UILbl_GunLevel;
        public UILabel UILbl_NickName;
        public UILabel UILbl_LeftBullet;
        public UILabel UILbl_Aim;

        [HideInInspector]
        public bool IsMyGroup;

        [HideInInspector]
        public Fish_42000116 FollowTargetFish;
        /// <summary>
        /// Update calls SetLockFish whenever this is null while a live, lockable fish is being
        /// followed. This class only ever destroys it or checks it for null.
        /// </summary>
        private GameObject FollowTargetCloneFishObj;
        [HideInInspector]
        public Vector3 LocalTransCenterPos;

        /// <summary>
        /// Counted down by Update and used only to throttle shots from other players' groups.
        /// </summary>
        private float ShotIntervalTime;
        [HideInInspector]
        public int HelJiQiRen_ID = 0;

        public ChangeGunShoot_42000116 rightbutton;
        public ChangeGunShoot_42000116 leftbutton;

        public GameObject BaoJi_Object;

        public LabelNumDynamicChange_42000116 statsScoreTxt;

        public UISpriteAnimation hitChiLun;
        [HideInInspector]
        public GameObject railgunLight;
        public TweenScale railgunTS;
        public UISpriteAnimation railgunAnim;

        public TipEffectInGunControl_42000116 tipEffectControl;
        public LYFBControl_42000116 lyfbControl;

        public GameObject ztpStatsIcon;

        public TweenPosition GunTP;

        private int _index;
        public int index
        {
            get { return _index; }
        }
        private int _gunStatus;
        public int gunStatus
        {
            get { return _gunStatus; }
        }

        /// <summary>
        /// The setter clamps negatives to zero, so setting -1 stores 0. ShotGun adds one per shot
        /// and ShowUserInfo resets it.
        /// </summary>
        [HideInInspector]
        public int BulletShotNotDestroyCount
        {
            get
            {
                return _bulletShotNotDestroyCount;
            }
            set
            {
                _bulletShotNotDestroyCount = value;
                _bulletShotNotDestroyCount = _bulletShotNotDestroyCount < 0 ? 0 : _bulletShotNotDestroyCount;
            }
        }
        private int _bulletShotNotDestroyCount = 0;

        /// <summary>
        /// The bullet fired in status 3. It is kept so ChangeZTPToBombStatus can forward to it and
        /// ReconnectInit can return it to the pool.
        /// </summary>
        private Bullet_42000116 _ztpBullet;

        /// <summary>
        /// Holds the rate from ShowLYFBEffect until the tween-finish handler passes it to
        /// ShowStatsScore, then goes back to 1.
        /// </summary>
        private int _lyfbGunRate = 1;

        private GameObject Obj_CompetitionCostGold; //竞技赛得分
        private GameObject Obj_CompetitionRank; //竞技赛排名
        private ParticleSystem particle_coin_boom;
        public Transform particle_coin_boom_parent;

        /// <summary>
        /// Start runs on the object's first enabled frame and reads _index, so Init must already
        /// have set the seat index for the correct rank box to be picked.
        /// </summary>
        private void Start()
        {
            AddNoneedEffect();

            // The multiplier label is optional. When it is missing, SetLockFish skips the
            // multiplier text.
            Transform trans_lab = Obj_ShotTarget.transform.FindChild("Label_BL");
            if (trans_lab != null)
            {
                label_target_fish_beilv = trans_lab.GetComponent<UILabel>();
            }

            // The combo display starts hidden. DoubleHit shows it and a timer hides it again.
            trans_dounble_hit = transform.FindChild("LianJi_Flash");
            label_double_hit_count = trans_dounble_hit.FindChild("Label_Num").GetComponent<UILabel>();
            trans_dounble_hit.gameObject.SetActive(false);

            Obj_CompetitionCostGold = transform.FindChild("Sprite_Coin").gameObject;
            Obj_CompetitionCostGold.SetActive(false);
            // Seats that face up and seats that face down use different rank boxes.
            // WaitShowCompetitionRank and HideCompetitionRank animate whichever one is picked
            // here.
            if (GameManager_42000116.Instance.IsUpDirection(_index))
            {
                Obj_CompetitionRank = transform.FindChild("Game_Box_Group_UP").gameObject;
            }
            else
            {
                Obj_CompetitionRank = transform.FindChild("Game_Box_Group_Down").gameObject;
            }
            gameObject.AddComponent<AssignDefaultFont>();
        }

        //添加无需程序统一管理的特效
        void AddNoneedEffect()
        {
            // Places effect prefabs under the guns for statuses 3 and 4 at fixed local offsets of
            // (0,205,0) and (0,-153,0), with unit scale and no rotation, so each effect moves and
            // hides with its gun object.
            Transform aniZTP = Instantiate(GamePoolManager_42000116.Instance.AniZTP_XNPrefab) as Transform;
            aniZTP.parent = Obj_Gun_List[3].transform;
            aniZTP.localPosition = new Vector3(0, 205, 0);
            aniZTP.localScale = Vector3.one;
            aniZTP.localEulerAngles = Vector3.zero;

            Transform railGunAni = Instantiate(GamePoolManager_42000116.Instance.AniRailgun_XNPrefab) as Transform;
            railGunAni.parent = Obj_Gun_List[4].transform;
            railGunAni.localPosition = new Vector3(0, -153, 0);
            railGunAni.localScale = Vector3.one;
            railGunAni.localEulerAngles = Vector3.zero;
            // Kept as railgunLight: ChangeGunStatus(4) shows it and a status-4 shot hides it.
            railgunLight = railGunAni.gameObject;
        }

        /// <summary>
        /// Stores the seat id and hides the panel until a user sits. The gold box sprite name is
        /// built from the id, so id 2 gives "UI_PlayerGoldBox_2".
        /// </summary>
        public void Init(int id)
        {
            _index = id;
            HideAllUI();
            transform.FindChild("GoldBox").GetComponent<UISprite>().spriteName = "UI_PlayerGoldBox_" + id.ToString(); //设置金币框颜色
            gameObject.SetActive(false);
            // Taken from the panel's position at the time Init is called and not recomputed later.
            LocalTransCenterPos = GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(Trans_Center.position);
        }

        /// <summary>
        /// Hides every gun, the target box, the aim marker and the BaoJi object. The caller then
        /// turns on whatever the new state needs.
        /// </summary>
        void HideAllUI()
        {
            for (int i = 0, max = Obj_Gun_List.Count; i < max; i++)
            {
                Obj_Gun_List[i].SetActive(false);
            }
            Obj_ShotTarget.SetActive(false);
            Trans_Aim.gameObject.SetActive(false);

            BaoJi_Object.SetActive(false);
        }

        /// <summary>
        /// Runs on every activation, so the buttons follow IsMyGroup each time the panel is shown.
        /// </summary>
        private void OnEnable()
        {
            StartCoroutine(SetButtonOff());
        }

        IEnumerator SetButtonOff()
        {
            // Waits for the next fixed-update step before reading IsMyGroup, so a value set in the
            // same frame the panel was enabled is the one applied.
            yield return new WaitForFixedUpdate();

            if (!IsMyGroup)
            {
                Debug.LogError("被设置为空");
                if (rightbutton)
                    rightbutton.gameObject.SetActive(false);
                if (leftbutton)
                    leftbutton.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("打开");
                if (rightbutton)
                    rightbutton.gameObject.SetActive(true);
                if (leftbutton)
                    leftbutton.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Resets the panel for a newly seated user. The gun is set up only after the game config
        /// has arrived; otherwise the gun objects stay hidden from HideAllUI.
        /// </summary>
        public void ShowUserInfo(SUserBaseInfo userInfo, bool isMy)
        {
            //隐藏UI
            HideAllUI();

            UserInfo = userInfo;
            BulletShotNotDestroyCount = 0;

            //设置炮
            if (GameManager_42000116.Instance.HasReceiveConfigData)
            {
                // The level label starts at the first entry of the config's cannon level list.
                UILbl_GunLevel.text = GameManager_42000116.Instance.ConfigData.nCannonLevelValList[0].ToString();
                ChangeGunStatus(0);
                ShowExpInfo();
            }

            //设置账户显示
            UpDateUserInfo();
            UILbl_NickName.text = GlobleConst.GetUserNickNameUnique(userInfo.szNickName);

            // IsMyGroup is cleared before being set, so a seat reused by another user drops any
            // earlier ownership.
            IsMyGroup = false;
            if (isMy)
            {
                IsMyGroup = true;
                //设置瞄准框的位置
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Green";
                // The local player's seat number gets a leading zero: iDeskStation 2 shows "03",
                // while another player at that seat shows "3".
                UILbl_Aim.text = "0" + (UserInfo.iDeskStation + 1).ToString();

                Transform moneyTs = transform.FindChild("MoneyTeam");
                if (moneyTs)
                {
                    moneyTs.localPosition = new Vector3(moneyTs.localPosition.x - 20, moneyTs.localPosition.y, moneyTs.localPosition.z);
                }
            }
            else
            {
                UILbl_Aim.text = (UserInfo.iDeskStation + 1).ToString();
                Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_Blue";
            }
        }

        /// <summary>
        /// Refreshes the money label from UserInfo.iMoney and shows BaoJi_Object only when money is
        /// strictly above the config's iTipBaoJiMoney. Money equal to that threshold hides it.
        /// </summary>
        public void UpDateUserInfo()
        {
            UILbl_LeftBullet.text = UserInfo.iMoney.ToString();
            if (UserInfo.iMoney > GameManager_42000116.Instance.ConfigData.iTipBaoJiMoney)
            {
                BaoJi_Object.SetActive(true);
            }
            else
            {
                BaoJi_Object.SetActive(false);
            }
            //动态更新自己结算界面的分数 
            if (IsMyGroup && GameUIManager_42000116.Instance.UI_Settlement)
            {
                GameUIManager_42000116.Instance.UI_Settlement.ReSetMyMoney(UserInfo.iMoney);
            }
        }

        public void ShowExpInfo()
        {
        }

        /// <summary>
        /// Gate for ChangeStatsScore: ShowStatsScore opens it, and ChangeStatsScore with isAdd
        /// false or HideStatsScore closes it.
        /// </summary>
        private bool _isCanChangeStats = false;

        void Update()
        {
            // Follows the target only while it lives and can be locked. When any of these fails,
            // control passes to the clean-up branch below.
            if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanLock)//如果跟踪鱼不为空
            {
                //存储目标鱼的克隆体避免随机出现瞄准异常鱼
                if (FollowTargetCloneFishObj == null)
                {
                    SetLockFish(FollowTargetFish);
                }

                // The fish position is taken into Parent_FirstUI space, and its z is copied into
                // the centre point, so the direction only depends on x and y.
                Vector3 locationPos = GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(FollowTargetFish.transform.position);
                Vector3 normalVec3 = (locationPos - new Vector3(LocalTransCenterPos.x, LocalTransCenterPos.y, locationPos.z)).normalized;
                // Vector3.Angle is unsigned (0 to 180) from the right. A fish straight to the
                // right gives 0, so seats 0 and 1 set -90 and seats 2 and up set 90. A fish
                // straight up gives 90, which sets 0 for both.
                float angel = Vector3.Angle(normalVec3, Vector3.right);
                if (_index <= 1)
                {
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, angel - 90f);
                }
                else
                {
                    Parent_Gun.localEulerAngles = new Vector3(0, 0, 90f - angel);
                }

                // Fish kind 24 takes its aim point from its Fish24TargetControl_42000116 component
                // instead of its transform.
                if (FollowTargetFish.FishData.btFishKind == 24)
                {
                    Trans_Aim.position = FollowTargetFish.GetComponent<Fish24TargetControl_42000116>().GetTargetPos();
                }
                else
                {
                    Trans_Aim.position = FollowTargetFish.transform.position;
                }
            }
            else
            {
                // Clean-up runs only while a marker is still visible, so it happens once after the
                // target is lost. FollowTargetFish is also cleared only inside this block.
                if (Obj_ShotTarget.gameObject.activeSelf || Trans_Aim.gameObject.activeSelf)
                {
                    Destroy(FollowTargetCloneFishObj);

                    Trans_Aim.gameObject.SetActive(false);
                    Obj_ShotTarget.SetActive(false);

                    // SetLockFish hid other players' markers on the fish this group targeted, so
                    // they are shown again here when the local player's lock ends.
                    if (IsMyGroup && FollowTargetFish != null)
                    {
                        //移除跟踪鱼的显示
                        for (int i = 0; i < GameUIManager_42000116.Instance.PlayerGroups.Length; i++)
                        {
                            if (!GameUIManager_42000116.Instance.PlayerGroups[i].IsMyGroup && FollowTargetFish.Equals(GameUIManager_42000116.Instance.PlayerGroups[i].FollowTargetFish))
                            {
                                GameUIManager_42000116.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                            }
                        }
                    }
                    FollowTargetFish = null;
                }
            }

            // Can go slightly below zero. ShotGun only checks whether it is above zero.
            if (ShotIntervalTime > 0)
            {
                ShotIntervalTime -= Time.deltaTime;
            }

            // In status 1, once the shot animation has played out, the idle gun object returns and
            // the animation object is hidden.
            if (_gunStatus == 1 && DaoDanShotAnim.gameObject.activeSelf && !DaoDanShotAnim.isPlaying)
            {
                DaoDanNormalGO.SetActive(true);
                DaoDanShotAnim.gameObject.SetActive(false);
            }
        }


        //显示奖励信息
        public void ShowMoneyRewardEffect(int totalMoney, bool isBig)
        {
            return;
        }

        public void ShowMoney()
        {
        }

        //改变当前的状态 0:普通炮 1:导弹炮 2:瞬发炮 3:钻头炮
        public void ChangeGunStatus(int gunStatus = 0)
        {
            _gunStatus = gunStatus;

            DaoDanDanJiaAnim.gameObject.SetActive(false);
            DaoDanShotAnim.gameObject.SetActive(false);
            for (int i = 0, max_i = Obj_Gun_List.Count; i < max_i; i++)
            {
                if (_gunStatus == i)
                {
                    Obj_Gun_List[i].SetActive(true);
                    CurShowGun = Obj_Gun_List[i];
                    if (_gunStatus == 3)
                    {
                        // The tween is restarted and the scale is set to its start value at once,
                        // so the gun does not show its old scale for a frame.
                        TweenScale ts = Obj_Gun_List[i].GetComponent<TweenScale>();
                        ts.ResetToBeginning();
                        ts.enabled = true;
                        Obj_Gun_List[i].transform.localScale = ts.from;
                    }
                    else if (_gunStatus == 1)
                    {
                        DaoDanDanJiaAnim.gameObject.SetActive(true);
                        DaoDanNormalGO.SetActive(true);
                    }
                    else if (_gunStatus == 4)//加特林
                    {
                        // Status 4 shows the light effect and restarts the scale tween, and hides
                        // the firing animation that ShotGun turns on.
                        railgunLight.SetActive(true);
                        railgunTS.ResetToBeginning();
                        railgunTS.enabled = true;
                        railgunTS.gameObject.SetActive(true);
                        railgunAnim.gameObject.SetActive(false);
                    }
                }
                else
                {
                    Obj_Gun_List[i].SetActive(false);
                }
            }
        }

        //改变炮的等级
        public void ChangeGunLevel(int gunLevel, int level)
        {
            UILbl_GunLevel.text = gunLevel.ToString();
        }

        //设定定锁的目标
        public void SetLockFish(Fish_42000116 targetFish)
        {
            //先删除克隆的跟踪对象鱼
            if (FollowTargetCloneFishObj != null)
            {
                Destroy(FollowTargetCloneFishObj);
            }

            //判断保存下来的是否是跟踪的鱼
            if (targetFish != null && (!targetFish.IsCanLock))
            {
                //储存目标鱼(在上面固定了)
                FollowTargetFish = targetFish;
                return;
            }
            //如果是我的，则需要移除上一个目标跟踪器
            if (IsMyGroup && FollowTargetFish != null)
            {
                for (int i = 0; i < GameUIManager_42000116.Instance.PlayerGroups.Length; i++)
                {
                    if (FollowTargetFish.Equals(GameUIManager_42000116.Instance.PlayerGroups[i].FollowTargetFish) && !GameUIManager_42000116.Instance.PlayerGroups[i].IsMyGroup)
                    {
                        GameUIManager_42000116.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                    }
                }
            }
            if (targetFish != null)
            {
                //显示瞄准框
                string textureStr = targetFish.FishData.btFishKind.ToString("00");
                if (targetFish.FishData.FishKindGroup2 == 98)
                {
                    Obj_ShotTarget.transform.Find("TargetBox").GetComponent<UISprite>().spriteName = "Fish_SD17B";
                }
                else
                {
                    Obj_ShotTarget.transform.Find("TargetBox").GetComponent<UISprite>().spriteName = "Fish_SD" + textureStr;
                }
                Obj_ShotTarget.SetActive(true);
                Trans_Aim.gameObject.SetActive(true);

                //添加鱼倍率
                if (IsMyGroup)
                {
                    //移除瞄准框的显示
                    for (int i = 0; i < GameUIManager_42000116.Instance.PlayerGroups.Length; i++)
                    {
                        if (targetFish.Equals(GameUIManager_42000116.Instance.PlayerGroups[i].FollowTargetFish) && !GameUIManager_42000116.Instance.PlayerGroups[i].IsMyGroup)
                        {
                            GameUIManager_42000116.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (targetFish.Equals(GameUIManager_42000116.Instance.MyPlayerGroup.FollowTargetFish))
                    {
                        Trans_Aim.gameObject.SetActive(false);
                    }
                }

                if (label_target_fish_beilv != null)
                {
                    // Kinds 14 and up, and FishKindGroup2 99 or 100, show "???". Other kinds read
                    // fishTypeBaseMul at kind minus one, so kind 3 shows "x" followed by the
                    // nBaseMultiple of entry 2.
                    if (targetFish.FishData.btFishKind >= 14 ||
                        targetFish.FishData.FishKindGroup2 == 100 ||
                        targetFish.FishData.FishKindGroup2 == 99)
                    {
                        label_target_fish_beilv.text = "???";
                    }else
                    {
                        label_target_fish_beilv.text = string.Format("x{0}", GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[targetFish.FishData.btFishKind - 1].nBaseMultiple);
                    }
                    // The label is drawn at depth 18 whenever it is filled.
                    label_target_fish_beilv.depth = 18;
                }

            }
            else
            {
                Trans_Aim.gameObject.SetActive(false);
                Obj_ShotTarget.SetActive(false);
            }

            // Assigned last, so the loops above still see the previous target.
            FollowTargetFish = targetFish;
        }

        /// <summary>
        /// Applies the status after waitTime seconds through a coroutine, which Unity stops if this
        /// object is deactivated first.
        /// </summary>
        public void ChangeGunStatusDelay(int gunStatus, float waitTime = 0)
        {
            StartCoroutine(SetEnergyGunDo(gunStatus, waitTime));
        }

        IEnumerator SetEnergyGunDo(int gunStatus, float waitTime = 0)
        {
            yield return new WaitForSeconds(waitTime);
            ChangeGunStatus(gunStatus);
        }

        /// <summary>
        /// Adds the change and floors the result at zero, then refreshes the label. For example, 30
        /// money minus 50 leaves 0.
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
        /// A gunStatus of -1 means the current status. The bullet prefab comes from the status
        /// passed in, but IsFree reads the current _gunStatus.
        /// </summary>
        public void ShotGun(int level, ushort bulletID, int gunLevel, float zRotation, bool JiQiRen, byte ChairID, int gunStatus = -1)
        {
            if (gunStatus == -1)
            {
                gunStatus = _gunStatus;
            }

            if (!IsFree)
            {
                ChangeMoney(-gunLevel);
            }

            //射击间隔
            if (!IsMyGroup)
            {
                if (ShotIntervalTime > 0)
                {
                    return;
                }
                else
                {
                    ShotIntervalTime = 0.04f;
                }
            }

            //改变大炮的倍数样式
            ChangeGunLevel(gunLevel, level);

            // Restarts the shown gun's recoil tween from its start on every shot.
            if (CurShowGun)
            {
                TweenPosition ts = CurShowGun.GetComponent<TweenPosition>();
                if (ts)
                {
                    ts.enabled = true;
                    ts.ResetToBeginning();
                    ts.PlayForward();
                }
            }

            // Takes a bullet from the pool by status and places it at the muzzle with z forced to
            // 0 and the muzzle's rotation.
            Transform spawnBullet = GamePoolManager_42000116.Instance.BulletSpawnPool.Spawn(GamePoolManager_42000116.Instance.GetBulletTransformByGunStatus(gunStatus));
            spawnBullet.position = new Vector3(Trans_BulletPosition.position.x, Trans_BulletPosition.position.y, 0f);
            spawnBullet.eulerAngles = Trans_BulletPosition.eulerAngles;
            spawnBullet.localScale = Vector3.one;
            //生成子弹
            Bullet_42000116 bullet = spawnBullet.GetComponent<Bullet_42000116>();

            //两个都需要设定角度
            if (FollowTargetFish == null)
            {
                Parent_Gun.localEulerAngles = new Vector3(0, 0, zRotation);
            }
            // The fire point is given in the pool's local space, which is the space that InitData
            // receives it in.
            Vector3 firePos = GamePoolManager_42000116.Instance.BulletSpawnPool.transform.InverseTransformPoint(Trans_BulletPosition.position);
            bullet.InitData(FollowTargetFish, this, firePos, IsMyGroup, bulletID, gunStatus, JiQiRen, ChairID);

            BulletShotNotDestroyCount++;

            //射完子弹后 当前炮不是这个炮
            if (_gunStatus == gunStatus)
            {
                // Status 3 hides its gun after one shot and keeps the bullet for
                // ChangeZTPToBombStatus. The panel is matched to the local user by desk station,
                // and only there are shooting and automatic score updates turned off.
                if (_gunStatus == 3)//钻头炮
                {
                    CurShowGun.SetActive(false);
                    if (UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
                    {
                        GameUIManager_42000116.Instance.DisableShotGun();

                        GameUIManager_42000116.Instance.DisableAutoUpdateScore(55);
                    }
                    tipEffectControl.ZTPHasShot();

                    _ztpBullet = bullet;
                }
                else if (_gunStatus == 1)//导弹
                {
                    DaoDanDanJiaAnim.ResetToBeginning();
                    DaoDanNormalGO.SetActive(false);
                    DaoDanShotAnim.ResetToBeginning();
                    DaoDanShotAnim.gameObject.SetActive(true);
                }
                else if (_gunStatus == 4)
                {
                    railgunLight.SetActive(false);
                    railgunTS.gameObject.SetActive(false);

                    railgunAnim.ResetToBeginning();
                    railgunAnim.gameObject.SetActive(true);

                    if (UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
                    {
                        GameUIManager_42000116.Instance.DisableShotGun();
                        GameUIManager_42000116.Instance.IsCanRotateGun = false;
                    }
                    tipEffectControl.RailgunHasShot();                    
                }
            }
        }

        /// <summary>
        /// Shows the counter starting at 0 with the given gun rate and opens the gate for
        /// ChangeStatsScore.
        /// </summary>
        public void ShowStatsScore(int gunRate)
        {
            //显示计分
            statsScoreTxt.transform.parent.gameObject.SetActive(true);
            statsScoreTxt.Show(0, gunRate);
            _isCanChangeStats = true;
        }

        /// <summary>
        /// Adds while the gate is open. A call with isAdd false shows the final score with -1 as
        /// the rate and closes the gate, so later adds are ignored until ShowStatsScore runs again.
        /// </summary>
        public void ChangeStatsScore(int score, bool isAdd = true)
        {
            if (!_isCanChangeStats) return;

            if (isAdd)
            {
                statsScoreTxt.Add(score);
            }
            else
            {
                statsScoreTxt.Show(score, -1);
                _isCanChangeStats = false;
            }
        }

        /// <summary>
        /// Hides the counter and its status-3 icon and closes the gate.
        /// </summary>
        public void HideStatsScore()
        {
            statsScoreTxt.transform.parent.gameObject.SetActive(false);
            _isCanChangeStats = false;
            if (ztpStatsIcon.activeSelf)
            {
                ztpStatsIcon.SetActive(false);
            }
        }

        /// <summary>
        /// The tip object flies from the Parent_GameUI origin to 50 units above this gun's centre.
        /// The end handler needs _lyfbGunRate, so the rate is stored first. The object is destroyed
        /// after 3.1 seconds whatever the tween is doing.
        /// </summary>
        public void ShowLYFBEffect(int gunRate)
        {
            _lyfbGunRate = gunRate;
            Transform tmp = Instantiate(GamePoolManager_42000116.Instance.LYFBEffectTipA) as Transform;
            tmp.parent = GameUIManager_42000116.Instance.Parent_GameUI;
            tmp.localPosition = Vector3.zero;
            tmp.localScale = Vector3.one;

            TweenPosition ts = tmp.GetComponent<TweenPosition>();
            ts.from = Vector3.zero;
            ts.to = GameUIManager_42000116.Instance.Parent_GameUI.InverseTransformPoint(Trans_Center.position) + new Vector3(0, 50, 0);
            ts.SetOnFinished(LYFBEffectAEndHandler);

            Destroy(tmp.gameObject, 3.1f);
        }

        /// <summary>
        /// When the tip arrives, this switches to status 2 with the not-ready sprite, starts the
        /// LYFB effect and opens the score counter at the stored rate, then resets the rate to 1.
        /// </summary>
        private void LYFBEffectAEndHandler()
        {
            ChangeGunStatus(2);
            ChangeFireGunSprite(false);
            lyfbControl.CreateLYFBEffect();
            lyfbControl.gameObject.SetActive(true);

            ShowStatsScore(_lyfbGunRate);

            _lyfbGunRate = 1;
        }

        //恢复大炮状态(恢复到加速还是普通)
        public void RecoverGunStatus()
        {
            int recoverGunStatus = (GameUIManager_42000116.Instance.isSpeed) ? (int)GunStatusEnum.DaoDan : (int)GunStatusEnum.Normal;
            ChangeGunStatus(recoverGunStatus);
            GameUIManager_42000116.Instance.ChangeGunToServer(recoverGunStatus);
        }

        /// <summary>
        /// Switches the animation prefix on the status 2 gun's first child: "GunD2" when it can
        /// shoot and "GunD1" when it cannot. The animation then restarts.
        /// </summary>
        public void ChangeFireGunSprite(bool isCanShot)
        {
            UISpriteAnimation gunAni = Obj_Gun_List[(int)GunStatusEnum.Fire].transform.GetChild(0).GetComponent<UISpriteAnimation>();
            gunAni.namePrefix = isCanShot ? "GunD2" : "GunD1";
            gunAni.ResetToBeginning();
        }

        /// <summary>
        /// True for statuses 2, 3 and 4. In these statuses ShotGun takes no money.
        /// </summary>
        public bool IsFree
        {
            get
            {
                return (_gunStatus == (int)GunStatusEnum.Fire || _gunStatus == (int)GunStatusEnum.ZuanTou || _gunStatus == (int)GunStatusEnum.Railgun);
            }
        }

        /// <summary>
        /// A coroutine the caller must start. The icon rises at 500 units/s and slows by 2222
        /// units/s² until it stops (about 0.23 s and 56 units). It then falls, speeding up until
        /// 450 units/s (about 0.2 s and 46 units), so it ends about 10 units above where it
        /// started. Next it waits 0.5 s, tweens to the multiplier label and updates it.
        /// </summary>
        public IEnumerator ShowLYFBAddBeiLvIconAnim(Vector3 worldPos)
        {
            Transform tmp = Instantiate(GamePoolManager_42000116.Instance.LYFBAddBeiLvIcon) as Transform;
            tmp.parent = GameUIManager_42000116.Instance.Parent_GameUI;
            tmp.localPosition = GameUIManager_42000116.Instance.Parent_GameUI.InverseTransformPoint(worldPos);
            tmp.localScale = Vector3.one;

            // The target is read once here, before the motion, so it does not follow the label if
            // the label moves during the animation.
            Vector3 TargetPos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(lyfbControl.BeiLvTxt.transform.position);
            // Seats 2 and up flip the vertical direction, so their icon first moves down.
            bool isReversal = index >= 2;

            float speed = 500;
            float acc = 2222;
            while (speed > 0)
            {
                tmp.localPosition += new Vector3(0, Time.deltaTime * speed * (isReversal ? -1 : 1), 0);
                speed -= acc * Time.deltaTime;
                yield return null;
            }
            while (speed < 300 + 150)
            {
                tmp.localPosition -= new Vector3(0, Time.deltaTime * speed * (isReversal ? -1 : 1), 0);
                speed += acc * Time.deltaTime;
                yield return null;
            }

            yield return new WaitForSeconds(0.5f);

            TweenPosition tp = tmp.GetComponent<TweenPosition>();
            tp.from = tmp.localPosition;
            tp.to = TargetPos;
            tp.ResetToBeginning();
            tp.enabled = true;

            // Waits the tween's full duration before destroying the icon, so the multiplier only
            // changes once the icon has landed.
            yield return new WaitForSeconds(tp.duration);

            Destroy(tmp.gameObject);
            lyfbControl.ChangeBeiLv();
        }

        /// <summary>
        /// Restarts the hit animation and the gun's shake tween, and plays the matching sound.
        /// </summary>
        public void ShowBossJuEAttackEffect()
        {
            hitChiLun.gameObject.SetActive(true);
            hitChiLun.ResetToBeginning();
            GunTP.ResetToBeginning();
            GunTP.enabled = true;
            AudioManager_42000116.Instance.PlayJuEAttack();
        }

        /// <summary>
        /// Forwards to the kept status-3 bullet once and then drops it, so a second call does
        /// nothing.
        /// </summary>
        public void ChangeZTPToBombStatus()
        {
            if (_ztpBullet)
            {
                _ztpBullet.ChangeZTPToBombStatus();
            }
            _ztpBullet = null;
        }

        /// <summary>
        /// Resets the panel after a reconnect: markers hidden, score counter closed, LYFB display
        /// reset and hidden, and any kept status-3 bullet returned to the pool.
        /// </summary>
        public void ReconnectInit()
        {
            if (Obj_ShotTarget && Obj_ShotTarget.activeSelf)
            {
                Obj_ShotTarget.SetActive(false);
            }
            if (Trans_Aim && Trans_Aim.gameObject.activeSelf)
            {
                Trans_Aim.gameObject.SetActive(false);
            }

            HideStatsScore();

            lyfbControl.ReconnectInit();
            lyfbControl.gameObject.SetActive(false);
            if (_ztpBullet)
            {
                GamePoolManager_42000116.Instance.BulletSpawnPool.Despawn(_ztpBullet.transform);
            }
            _ztpBullet = null;
            tipEffectControl.ReconnectInit();
        }

        // Event 竞技赛用的变量和方法
        private bool is_competition = false; // 是否是
        private int competition_cost_gold = 0; //鱼被打死获得的金币

        /// <summary>
        /// Replays a stored score above zero. For example, with temp_score 40,
        /// SetIsCompetition(true) shows "X40". When set to false, the replay just stores the score
        /// again.
        /// </summary>
        public void SetIsCompetition(bool _is)
        {
            is_competition = _is;
            if (temp_score > 0) ShowCompetitionScore(temp_score);
        }

        /// <summary>
        /// Returns early if Start has not yet found the score object. In that case the flag and the
        /// stored score are left as they were.
        /// </summary>
        public void CompetitionBreakLine()
        {
            if (Obj_CompetitionCostGold == null)
                return;
            if (Obj_CompetitionCostGold.activeSelf)
            {
                Obj_CompetitionCostGold.SetActive(false);
            }
            is_competition = false;
            temp_score = 0;
        }

        /// <summary>
        /// Stops score display, then shows the rank after a delay based on the rank, at 0.2 s per
        /// place.
        /// </summary>
        public void ShowCompetitionRank(One_AwardCompetition _award)
        {
            SetIsCompetition(false);
            competition_cost_gold = 0;
            StartCoroutine(WaitShowCompetitionRank(_award, 0.2f));
        }

        IEnumerator WaitShowCompetitionRank(One_AwardCompetition _award, float _interval_time)
        {
            // Rank 1 waits 0.2 s. Rank 3 waits 1.2 + 0.6 = 1.8 s, so ranks below first appear
            // later and in order.
            float _wait_time = (_award.rank > 1 ? 1.2f : 0) + _award.rank * _interval_time;
            yield return new WaitForSeconds(_wait_time);

            // If the rank box is already showing, this call does nothing and schedules no hide.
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
                // Ranks 1 and 2 get a coin burst when the slide-in tween ends. Rank 1 also scales
                // up its number sprite and shows the crown.
                if (_award.rank == 1 || _award.rank == 2)
                {
                    _tweener.AddOnFinished(() =>
                    {
                        // The particle object is created on first use and reused after that.
                        if (particle_coin_boom == null)
                        {
                            GameObject go = Instantiate(GameUIManager_42000116.Instance.Dic_Assets_Particle["Particle_CoinBoom"]) as GameObject;
                            go.transform.parent = particle_coin_boom_parent;
                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = Vector3.zero;

                            particle_coin_boom = go.GetComponent<ParticleSystem>();
                        }

                        particle_coin_boom.gameObject.SetActive(true);
                        particle_coin_boom.Play(true);
                        if (_award.rank == 1)
                        {
                            _sprite_rank.GetComponent<TweenScale>().PlayForward();
                            Transform _crown = Obj_CompetitionRank.transform.FindChild("Sprite_HG");
                            _crown.gameObject.SetActive(true);
                            _crown.GetComponent<TweenScale>().PlayForward();
                        }
                    });
                }

                // The hide delay subtracts the wait already spent, so the box disappears
                // iCompetitionFrameDisPpayTs seconds after ShowCompetitionRank. For example, with
                // 5 s and rank 3, it hides 3.2 s after it appears.
                StartCoroutine(HideCompetitionRank(UICompetition_42000116.CompetitionRuleData.iCompetitionFrameDisPpayTs - (_interval_time * _award.rank + (_award.rank > 1 ? 1.2f : 0))));
            }
        }

        /// <summary>
        /// Returns every tween to its start so the next showing plays from the beginning. It also
        /// clears onFinished so the rank 1 or 2 callback is not added again on the next showing.
        /// </summary>
        IEnumerator HideCompetitionRank(float _time)
        {
            yield return new WaitForSeconds(_time);

            Obj_CompetitionRank.SetActive(false);
            TweenPosition _tweener = Obj_CompetitionRank.GetComponent<TweenPosition>();
            _tweener.ResetToBeginning();
            _tweener.enabled = false;
            _tweener.onFinished.Clear();

            Obj_CompetitionRank.GetComponent<TweenAlpha>().ResetToBeginning();
            Obj_CompetitionRank.GetComponent<TweenAlpha>().enabled = false;

            Transform _crown = Obj_CompetitionRank.transform.FindChild("Sprite_HG");
            _crown.gameObject.SetActive(false);
            _crown.GetComponent<TweenScale>().ResetToBeginning();
            _crown.GetComponent<TweenScale>().enabled = false;

            Transform _rank = Obj_CompetitionRank.transform.FindChild("PM_Target");
            _rank.GetComponent<TweenScale>().ResetToBeginning();
            _rank.GetComponent<TweenScale>().enabled = false;
        }

        /// <summary>
        /// Outside competition the score is only stored. Inside, it shows as "X" plus the score,
        /// for example "X12".
        /// </summary>
        public void ShowCompetitionScore(int _score)
        {
            if (!is_competition)
            {
                temp_score = _score;
                return;
            }
            if (Obj_CompetitionCostGold == null)
                return;
            if (!Obj_CompetitionCostGold.activeSelf)
            {
                Obj_CompetitionCostGold.SetActive(true);
            }
            UILabel _label = Obj_CompetitionCostGold.transform.FindChild("Label").GetComponent<UILabel>();
            _label.text = string.Format("X{0}", _score);
        }

        private int temp_score = 0;

        /// <summary>
        /// The stored score is cleared only when the score object exists.
        /// </summary>
        public void CompetitionOver()
        {
            if (Obj_CompetitionCostGold != null)
            {
                Obj_CompetitionCostGold.SetActive(false);
                temp_score = 0;
            }
        }

        private UILabel label_target_fish_beilv; //目标鱼倍率

        private Transform trans_dounble_hit; //连击信息
        private UILabel label_double_hit_count;
        private Coroutine double_hit_coroutine;

        /// <summary>
        /// Shows the combo count and replays its animation. Stopping the previous timer means the
        /// display hides 2 seconds after the last hit, not the first.
        /// </summary>
        public void DoubleHit(int _count)
        {
            if (!trans_dounble_hit.gameObject.activeSelf)
            {
                trans_dounble_hit.gameObject.SetActive(true);
            }
            Animation an = trans_dounble_hit.GetComponent<Animation>();
            an.Play("LJ_Animations");

            label_double_hit_count.text = _count.ToString();

            if (double_hit_coroutine != null)
            {
                StopCoroutine(double_hit_coroutine);
            }
            double_hit_coroutine = StartCoroutine(DoubleHitAnimationPlayOver());
        }

        IEnumerator DoubleHitAnimationPlayOver()
        {
            yield return new WaitForSeconds(2.0f);

            trans_dounble_hit.gameObject.SetActive(false);
        }
    }
}
