/* 组件：UIPlayerGroup_40000118 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game_40000118 {
/// <summary>
/// Drives one seat's player panel in the fishing game: cannon sprites and aim, coin display,
/// money-popup stack, lock-on target preview, competition score and rank, and combo counter. Init
/// sets the seat index and hides everything, then ShowUserInfo fills in the player and marks the
/// local seat. Update keeps the cannon turned toward a locked fish and runs the countdown timers.
/// ShotGun spawns a pooled bullet, charges coins unless the gun status is free, and restarts the
/// muzzle animations. Panels on the same screen read each other's FollowTargetFish and Trans_Aim
/// through GameUIManager_40000118.PlayerGroups, so only one aim marker shows per shared target.
/// </summary>
public class UIPlayerGroup_40000118 : MonoBehaviour {
    /// <summary>
    /// Gun states are held as plain ints in _gunStatus; the numeric values are not in declaration
    /// order (Fire is 4, Railgun is 3), so compare by value, not by position in the list.
    /// </summary>
    public enum GunStatusEnum {
        Normal = 0,
        Big = 1,
        Fire = 4,
        ZuanTou = 2,
        Railgun = 3
    };
    /// <summary>
    /// Sort depth passed to CreateFish for the lock-on preview clone; SetLockFish also compares
    /// fish kinds against this same value of 15 when deciding to show "???".
    /// </summary>
    private const int Clone_Fish_Depth = 15;
    
    public List<GameObject> Obj_Gun_List;
    public UISprite RoseGunSprite;
    public UISprite GoldGunSprite;
    [HideInInspector]
    public GameObject CurShowGun;
    public GameObject Obj_ShotTarget;
    public GameObject Effect_Flash;
    /// <summary>
    /// Seconds left before the local-seat highlight is hidden; ShowUserInfo sets it to 10 and
    /// Update counts it down.
    /// </summary>
    float MyFlashEffectTime = 0;
    public GameObject Obj_BigMoneyReward;
    public UILabel UILbl_BigMoneyReward;
    /// <summary>
    /// Seconds left before the big reward popup hides; set to 4 by ShowMoneyRewardEffect.
    /// </summary>
    float MoneyRewardTime = 0;
    
    public Transform Parent_Gun;
    public Transform Trans_BulletPosition;
    public Transform Trans_Center;
    public UISpriteAnimation UISpriteAni_Boom;
    public UISpriteAnimation UISpriteAni_Boom2;
    public Transform Trans_Aim;
    public UILabel UILbl_GunLevel;
    public UILabel UILbl_NickName;
    public UILabel UILbl_LeftBullet;
    [HideInInspector]
    public bool IsMyGroup = false;
    [HideInInspector]
    public Fish_40000118 FollowTargetFish;
    /// <summary>
    /// Preview copy of the locked fish shown inside Obj_ShotTarget; Update uses it being non-null
    /// as the sign that a lock display is active.
    /// </summary>
    GameObject FollowTargetCloneFishObj;
    
    [HideInInspector]
    public Vector3 LocalTransCenterPos;
    public Transform[] Parent_MoneyAnimations;
    [HideInInspector]
    public GameObject[] MoneyAnimations;
    /// <summary>
    /// Flipped on every AddMoneyAnimation call, so consecutive popups alternate their colour flag.
    /// </summary>
    bool IsMoneyRed = false;
    /// <summary>
    /// Throttle for remote seats: ShotGun drops remote shots while this is above zero, giving at
    /// most one visible remote shot per 0.04 seconds.
    /// </summary>
    float ShotIntervalTime = 0;
    [HideInInspector]
    public int HelJiQiRen_ID = 0;
    
    public ChangeGunShoot_40000118 rightbutton;
    public ChangeGunShoot_40000118 leftbutton;
    public SUserBaseInfo UserInfo = new SUserBaseInfo();
    int _index = 0;
    int _gunStatus = (int)GunStatusEnum.Normal;
    /// <summary>
    /// Count of bullets fired by this seat that are still alive; the property setter clamps it at
    /// zero.
    /// </summary>
    int _bulletShotNotDestroyCount = 0;
    Bullet_40000118 _ztpBullet;
    /// <summary>
    /// 座位id
    /// </summary>
    public int index {
        get {
            return _index;
        }
    }
    /// <summary>
    /// 普通子弹 或者 加大子弹
    /// </summary>
    public bool IsNormalFlag {
        get {
            // Logs on every read, so calling this in a per-frame path fills the log.
            Debug.Log("炮口状态：" + _gunStatus);
            // True only for Normal (0) and Big (1); Fire, ZuanTou and Railgun return false.
            return _gunStatus == (int)GunStatusEnum.Normal || _gunStatus == (int)GunStatusEnum.Big;
        }
    }

    /// <summary>
    /// 炮口状态
    /// </summary>
    public int gunStatus { 
        get { 
            return _gunStatus; 
        } 
    }
    [HideInInspector]
    public int BulletShotNotDestroyCount {
        get {
            return _bulletShotNotDestroyCount;
        }
        set {
            // Clamping means extra decrements leave the count at zero instead of going negative,
            // e.g. 1 then two decrements gives 0.
            _bulletShotNotDestroyCount = value;
            _bulletShotNotDestroyCount = _bulletShotNotDestroyCount < 0 ? 0 : _bulletShotNotDestroyCount;
        }
    }

    public Transform LuckChairPos;
    public Transform Fish30DeadParticlePos;
    public Transform Fish28DeadBombTipsPos;
    
    public GameObject BaoJi_Object;
    public GameObject railgunGO;
    public UISpriteAnimation railgunAnim;
    /// <summary>
    /// Seconds until the oldest money popup in slot 2 is told to hide; AddMoneyAnimation resets it
    /// to 3.
    /// </summary>
    float HideTime = 3;
    private GameObject Obj_CompetitionCostGold;
    private GameObject Obj_CompetitionRank;
    private ParticleSystem particle_coin_boom;
    public Transform particle_coin_boom_parent;

    UILabel label_target_fish_beilv;
    Transform trans_dounble_hit;
    UILabel label_double_hit_count;
    Coroutine double_hit_coroutine;

    /// <summary>
    /// Looks up children by name, so renaming LianJi_Flash, Label_Num, Sprite_Coin or
    /// Game_Box_Group_Down in the prefab breaks this; only Label_BL is null-checked.
    /// </summary>
    void Start() {

        //目标鱼倍率文本
        Transform _target_beilv = Obj_ShotTarget.transform.FindChild("Label_BL");
        if (_target_beilv != null) {
            label_target_fish_beilv = _target_beilv.GetComponent<UILabel>();
        }

        trans_dounble_hit = transform.FindChild("LianJi_Flash");
        // DoubleHit relies on these two references, so it must not run before Start.
        label_double_hit_count = trans_dounble_hit.FindChild("Label_Num").GetComponent<UILabel>();
        trans_dounble_hit.gameObject.SetActive(false);

        Obj_CompetitionCostGold = transform.FindChild("Sprite_Coin").gameObject;
        Obj_CompetitionRank = transform.FindChild("Game_Box_Group_Down").gameObject;
        Obj_CompetitionCostGold.SetActive(false);

        // Adds the font helper at runtime, so the prefab does not need to carry it.
        gameObject.AddComponent<AssignDefaultFont>();
    }
    /// <summary>
    /// Init玩家界面数据
    /// </summary>
    /// <param name="id">ID.</param>
    public void Init(int id)
    {
        // The seat index selects sprite names and decides IsUpPlayer (seats 2 and up are at the
        // top).
        _index = id;
		HideAllUI();
        // Seat 0 uses UI_PlayerGoldBox_0 but Aim_1: the aim sprite number is one higher than the
        // seat.
        transform.FindChild("GoldBox").GetComponent<UISprite>().spriteName = "UI_PlayerGoldBox_" + id;
        Trans_Aim.GetComponent<UISprite>().spriteName = "Aim_" + (id+1);
        // The panel stays hidden until a player sits here; activation later triggers OnEnable and
        // SetButtonOff.
        gameObject.SetActive(false);
        // Allocated here rather than in the field declaration, so AddMoneyAnimation and ShowMoney
        // need Init to have run first.
        MoneyAnimations = new GameObject[3];
        // Cached once, so moving Trans_Center or Parent_FirstUI afterwards leaves Update aiming
        // from the old pivot.
        LocalTransCenterPos = GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(Trans_Center.position);
    }

    /// <summary>
    /// 界面默认隐藏
    /// </summary>
    private void HideAllUI()
    {
        Effect_Flash.SetActive(false);
        // i holds the count and j walks the list, so every gun object is hidden.
        for (int i = Obj_Gun_List.Count,j = 0; j < i; j++)
        {
            Obj_Gun_List[j].SetActive(false);
        }
        Obj_ShotTarget.SetActive(false);
        Trans_Aim.gameObject.SetActive(false);
        BaoJi_Object.SetActive(false);
        Obj_BigMoneyReward.SetActive(false);
    }

    void OnEnable() {
        // Runs as a coroutine because the button state depends on IsMyGroup, which may be set just
        // after activation.
        StartCoroutine(SetButtonOff());
    }

    IEnumerator SetButtonOff(){
        // Waiting one fixed step means IsMyGroup is read after any call made in the same frame as
        // the activation, such as ShowUserInfo.
        yield return new WaitForFixedUpdate();
        // The change-gun buttons are shown only on the local player's panel; each is null-checked
        // so a panel without buttons is fine.
        if(!IsMyGroup){
            //隐藏左右按钮的代码
            Debug.LogError("被设置为空");
            if(rightbutton){
                rightbutton.gameObject.SetActive(false);
            }
            if(leftbutton){
                leftbutton.gameObject.SetActive(false);
            }
        }else{
            Debug.LogError("打开");
            if(rightbutton){
                rightbutton.gameObject.SetActive(true);
            }
            if(leftbutton){
                leftbutton.gameObject.SetActive(true);
            }
        }
    }

    public void ShowUserInfo(SUserBaseInfo userInfo, bool isMy)
    {
        HideAllUI();
        UserInfo = userInfo;
        // A newly seated player starts with no bullets in flight.
        BulletShotNotDestroyCount = 0;
        // Until the config arrives the cannon label and gun status keep their previous state;
        // ChangeGunStatus() with no argument resets to Normal.
        if (GameManager_40000118.Instance.HasReceiveConfigData)
        {
            // Shows the first entry of the cannon level list as the starting level.
            UILbl_GunLevel.text = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[0].ToString();
            ChangeGunStatus();
            ShowExpInfo();
        }

        UpDateUserInfo();
        //显示昵称
        UILbl_NickName.text = GlobleConst.GetUserNickNameUnique(userInfo.szNickName);     
        // Cleared first so a panel reused by a remote player loses the local-seat flag set by an
        // earlier call.
        IsMyGroup = false;
        Effect_Flash.SetActive(false);
        if (isMy)
        {
            IsMyGroup = true;
            // The local seat gets a 10-second highlight that Update switches off.
            MyFlashEffectTime = 10;
            Effect_Flash.SetActive(true);
            
            //红包/金币值，往左20像素--start
            Transform _mony_team = transform.FindChild("MoneyTeam");
            if (_mony_team)
            {
                // Shifts the money group 20 units left in local space on the local player's panel.
                _mony_team.localPosition = new Vector3(_mony_team.localPosition.x - 20, _mony_team.localPosition.y, _mony_team.localPosition.z);
            }
            //红包/金币值往左20px--end
        }
    }

    public void UpDateUserInfo()
    {
        UILbl_LeftBullet.text = UserInfo.iMoney.ToString();
        // Strictly greater: money equal to iTipBaoJiMoney keeps BaoJi_Object hidden.
        if (UserInfo.iMoney > GameManager_40000118.Instance.ConfigData.iTipBaoJiMoney)
        {
            BaoJi_Object.SetActive(true);
        }
        else
        {
            BaoJi_Object.SetActive(false);
        }

        //刷新一下红包面板的红包值
        if (IsMyGroup && GameUIManager_40000118.Instance.UI_Settlement) {
            GameUIManager_40000118.Instance.UI_Settlement.ReSetMyMoney(UserInfo.iMoney);
        }
    }

    public void ShowExpInfo()
    {
    }

    void Update() {
        // Every 3 seconds without a new popup, the oldest popup in slot 2 is asked to hide;
        // AddMoneyAnimation resets the timer to 3, so a steady stream keeps all popups up.
        if (HideTime > 0)
        {
            HideTime -= Time.deltaTime;
        }
        else
        {
            if (MoneyAnimations != null && MoneyAnimations.Length >= 3)
            {
                if (MoneyAnimations[2] != null)
                {
                    MoneyAnimations[2].GetComponent<UIMoneyEffect_40000118>().HideObject();
                }

            }
            HideTime = 3;
        }

        // Aim only while the locked fish is alive and lockable; otherwise the else branch tears
        // down the lock display.
        if (FollowTargetFish != null && !FollowTargetFish.IsDead && FollowTargetFish.IsCanLock)
        {
            // Recreates the preview if it is missing, e.g. when SetLockFish stored a fish that was
            // not lockable at the time and later became lockable.
            if (FollowTargetCloneFishObj == null)
                SetLockFish(FollowTargetFish);

            Vector3 _target_target_localpos = GameUIManager_40000118.Instance.Parent_FirstUI.InverseTransformPoint(FollowTargetFish.transform.position);
            // The pivot takes the target's z, so the direction lies in the screen plane and only x
            // and y affect the angle.
            Vector3 normalised = (_target_target_localpos - new Vector3(LocalTransCenterPos.x, LocalTransCenterPos.y, _target_target_localpos.z)).normalized;
            // Vector3.Angle is unsigned, 0 to 180. Example for a bottom seat: target straight
            // right gives 0, rotation -90; straight up gives 90, rotation 0. Top seats mirror it
            // with 90 minus the angle.
            float _angle = Vector3.Angle(normalised, Vector3.right);
            if (!IsUpPlayer)
                Parent_Gun.localEulerAngles = new Vector3(0, 0, _angle - 90);
            else
                Parent_Gun.localEulerAngles = new Vector3(0, 0, 90 - _angle);
            Trans_Aim.position = FollowTargetFish.transform.position;

        }
        else if (FollowTargetCloneFishObj != null)
        {
            // Lock ended: remove the preview, hide this seat's marker and panel, then give other
            // seats back their markers on the same fish.
            GameObject.Destroy(FollowTargetCloneFishObj);
            Trans_Aim.gameObject.SetActive(false);
            Obj_ShotTarget.SetActive(false);

            if (IsMyGroup)
            {
                if (FollowTargetFish != null)
                {
                    for (int i = 0; i < GameUIManager_40000118.Instance.PlayerGroups.Length; i++)
                    {
                        if (!GameUIManager_40000118.Instance.PlayerGroups[i].IsMyGroup)
                        {
                            // Only remote seats are restored; their markers were hidden by
                            // SetLockFish while this local seat held the same target.
                            if (FollowTargetFish.Equals(GameUIManager_40000118.Instance.PlayerGroups[i].FollowTargetFish))
                            {
                                GameUIManager_40000118.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }

            // Clearing the target stops this branch from running again next frame.
            FollowTargetFish = null;

        }

        if (ShotIntervalTime > 0)
        {
            ShotIntervalTime -= Time.deltaTime;
        }

        if (MoneyRewardTime > 0)
        {
            MoneyRewardTime -= Time.deltaTime;
            if (MoneyRewardTime <= 0)
            {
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

    public void ShowMoneyRewardEffect(int totalMoney)
    {
        Obj_BigMoneyReward.SetActive(true);
        TweenPosition _tweenPosition = Obj_BigMoneyReward.GetComponent<TweenPosition>();
        if (_tweenPosition)
        {
            _tweenPosition.ResetToBeginning();
            _tweenPosition.PlayForward();
        }
        UILbl_BigMoneyReward.text = totalMoney.ToString();
        // Popup visible for 4 seconds; a new call restarts the tween and the timer.
        MoneyRewardTime = 4;

    }

    /// <summary>
    /// Removes the highest-index filled popup and shifts the rest up. Example with all three slots
    /// filled: slot 2 is destroyed, 1 moves to 2, 0 moves to 1, slot 0 becomes empty.
    /// </summary>
    public void ShowMoney()
    {
        for (int i = 2; i >= 1; i--)
        {
            if (MoneyAnimations[i] != null)
            {
                GameObject.Destroy(MoneyAnimations[i]);
                for (int j = 2; j >= 1; j--)
                {
                    MoneyAnimations[j] = MoneyAnimations[j-1];
                }
                MoneyAnimations[0] = null;
                // Reparents every remaining popup to the anchor of its new slot and resets its
                // local transform.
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

                // Only one popup is removed per call.
                break;
            }
        }
    }

    /// <summary>
    /// 子弹状态
    /// </summary>
    /// <param name="gunStatus">Gun status.</param>
    public void ChangeGunStatus(int gunStatus = (int)GunStatusEnum.Normal)
    {
        // Stores the status and always shows the first gun in Obj_Gun_List; the others are hidden
        // regardless of status.
        _gunStatus = gunStatus;

        for (int i = Obj_Gun_List.Count, j = 0; j < i; j++)
        {
            if (j == 0)
            {
                Obj_Gun_List[j].SetActive(true);
                CurShowGun = Obj_Gun_List[j];
                // The railgun body shows only in Railgun status, with its firing animation hidden
                // until ShotGun plays it.
                if (_gunStatus == (int)GunStatusEnum.Railgun)
                {
                    railgunGO.gameObject.SetActive(true);
                    railgunAnim.gameObject.SetActive(false);
                }
                else
                {
                    railgunGO.gameObject.SetActive(false);
                }
            }
            else
            {
                Obj_Gun_List[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Changes the gun level.
    /// </summary>
    /// <param name="gunLevel">实际值</param>
    /// <param name="level">逻辑值</param>
    public void ChangeGunLevel(int gunLevel, int level)
    {
        // level picks the sprite variant; gunLevel is the number shown in the label.
        ShowLevelGunByLevel(level);		// 修改炮的等级
        UILbl_GunLevel.text = gunLevel.ToString();
    }

    public void ShowLevelGunByLevel(int num)
    {
        // Example: level 3 selects UI_Gun_A3 and UI_Gun_B3.
        RoseGunSprite.spriteName = "UI_Gun_A" + num;
        GoldGunSprite.spriteName = "UI_Gun_B" + num;
    }

    /// <summary>
    /// Builds or clears the lock-on display for this seat and keeps aim markers unique across
    /// seats. Passing null clears the lock; an unlockable fish is stored without a preview.
    /// </summary>
    public void SetLockFish(Fish_40000118 targetFish) {
        if (FollowTargetCloneFishObj != null) {
            GameObject.Destroy(FollowTargetCloneFishObj);
        }

        // Stored without a preview; Update creates one once IsCanLock turns true, provided the
        // fish is still alive.
        if (targetFish != null && !(targetFish.IsCanLock)) {
            FollowTargetFish = targetFish;
            return;
        }

        // Before switching, the local seat re-shows the markers that remote seats had on the
        // previous target.
        if (IsMyGroup) {
            if (FollowTargetFish != null) {
                for (int i = 0; i < GameUIManager_40000118.Instance.PlayerGroups.Length; i++) {
                    if (FollowTargetFish.Equals(GameUIManager_40000118.Instance.PlayerGroups[i].FollowTargetFish) 
                            && (!GameUIManager_40000118.Instance.PlayerGroups[i].IsMyGroup)) {
                        GameUIManager_40000118.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(true);
                    }
                }
            }
        }

        if (targetFish != null) {
            CMD_S_FishTrace _fishCopy = new CMD_S_FishTrace();
            // The preview uses a different kind value for kinds 24, 25, 21 and 23 (ten times the
            // original); other kinds copy across unchanged.
            if (targetFish.FishData.btFishKind == 24) {
                _fishCopy.btFishKind = 240;
            } else if (targetFish.FishData.btFishKind == 25) {
                _fishCopy.btFishKind = 250;
            } else if (targetFish.FishData.btFishKind == 21) {
                _fishCopy.btFishKind = 210;
            } else if (targetFish.FishData.btFishKind == 23) {
                _fishCopy.btFishKind = 230;
            } else {
                _fishCopy.btFishKind = targetFish.FishData.btFishKind;
            }

            _fishCopy.FishKindGroup1 = targetFish.FishData.FishKindGroup1;
            _fishCopy.FishKindGroup2 = targetFish.FishData.FishKindGroup2;
            _fishCopy.FishKindGroup3 = targetFish.FishData.FishKindGroup3;
            _fishCopy.FishKindGroup4 = targetFish.FishData.FishKindGroup4;

            // The clone reuses the target's path points and draws at Clone_Fish_Depth.
            Fish_40000118 _fish = FishManager_40000118.Instance.CreateFish(_fishCopy, targetFish.FishPointList, Clone_Fish_Depth, false, false, false, true);
  
            if (_fish != null) {
                FollowTargetCloneFishObj = _fish.gameObject;
            }

            if (FollowTargetCloneFishObj != null) {
                Obj_ShotTarget.SetActive(true);
                Trans_Aim.gameObject.SetActive(true);
                //克隆鱼的处理
                if (IsMyGroup) {
                    for (int i = 0; i < GameUIManager_40000118.Instance.PlayerGroups.Length; i++) {
                        if (targetFish.Equals(GameUIManager_40000118.Instance.PlayerGroups[i].FollowTargetFish) && !GameUIManager_40000118.Instance.PlayerGroups[i].IsMyGroup) {
                            //锚点隐藏
                            GameUIManager_40000118.Instance.PlayerGroups[i].Trans_Aim.gameObject.SetActive(false);
                        }
                    }
                } else {
                    if (targetFish.Equals(GameUIManager_40000118.Instance.MyPlayerGroup.FollowTargetFish)) {
                        //锚点隐藏
                        Trans_Aim.gameObject.SetActive(false);
                    }
                }
                // With collider and fish script disabled, the preview ignores hits and does not
                // run its own fish logic.
                FollowTargetCloneFishObj.GetComponent<Collider>().enabled = false;
                FollowTargetCloneFishObj.GetComponent<Fish_40000118>().enabled = false;
                FollowTargetCloneFishObj.transform.parent = Obj_ShotTarget.transform;
                FollowTargetCloneFishObj.transform.localPosition = Vector3.zero;

                if (label_target_fish_beilv != null) {

                    // Kinds 15 and above, and group2 values 100 or 99, show "???" instead of a
                    // multiplier.
                    if ( targetFish.FishData.btFishKind >= Clone_Fish_Depth || targetFish.FishData.FishKindGroup2 == 100 || targetFish.FishData.FishKindGroup2 == 99) {
                        label_target_fish_beilv.text = "???";
                    } else {
                        // Kinds are 1-based against the config list: kind 5 reads
                        // fishTypeBaseMul[4].
                        label_target_fish_beilv.text = string.Format("x{0}", GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[targetFish.FishData.btFishKind-1].nBaseMultiple);
                    }

                    label_target_fish_beilv.depth = 18;
                }

                byte _kind =  targetFish.FishData.btFishKind;

                // Kinds 20, 26 and 29 keep x rotation 0; all other kinds are tilted by -90 for the
                // preview.
                int _lockobjrotation = -90;
                if (_kind == 20 ||
                    _kind == 26 ||
                   _kind == 29) {
                                _lockobjrotation = 0;
                }
                FollowTargetCloneFishObj.transform.localEulerAngles = new Vector3(_lockobjrotation, 90, 0);
                // Lowers the preview by 15 local units inside the target panel.
                FollowTargetCloneFishObj.transform.localPosition = new Vector3(FollowTargetCloneFishObj.transform.localPosition.x, FollowTargetCloneFishObj.transform.localPosition.y - 15, FollowTargetCloneFishObj.transform.localPosition.z);
                FollowTargetCloneFishObj.GetComponent<Fish_40000118>().SetTargetFishScale();
                FollowTargetCloneFishObj.GetComponent<Fish_40000118>().SetLabelNumText(-1, -1);
            }
        } else {
            Trans_Aim.gameObject.SetActive(false);
            Obj_ShotTarget.SetActive(false);
        }

        // Set last so the marker clean-up above still sees the previous target.
        FollowTargetFish = targetFish;
    }

    /// <summary>
    /// Changes the money.
    /// </summary>
    /// <param name="money">Money.</param>
    public void ChangeMoney(int money)
    {
        //这是发射炮倍炮金币也减少了、通知比赛场已经发射炮弹
        //比赛场中直接返回
        //进入比赛场比分会刷新
        if (GameUIManager_40000118.Instance.CurrentStateIsCompetition) {
            return;
        }
        
        UserInfo.iMoney += money;
        // Balance is clamped at zero: 100 with a change of -150 gives 0.
        if (UserInfo.iMoney < 0)
        {
            UserInfo.iMoney = 0;
        }
        UpDateUserInfo();
    }

    /// <summary>
    /// 发射到服务器
    /// </summary>
    /// <param name="level"></param>
    /// <param name="bulletID"></param>
    /// <param name="gunLevel"></param>
    /// <param name="zRotation"></param>
    /// <param name="JiQiRen"></param>
    /// <param name="gunStatus"></param>
    public void ShotGun(
        int level,
        ushort bulletID,
        int gunLevel,
        float zRotation,
        bool JiQiRen,
        byte ChairID
        , int gunStatus = -1
        ) {
        // -1 means use the current gun status.
        if (gunStatus == -1) {
            gunStatus = _gunStatus;
        }

        // Free statuses (Fire, ZuanTou, Railgun) do not charge; otherwise the shot costs gunLevel
        // coins.
        if (!IsFree) {
            ChangeMoney(-gunLevel);
        }

        // The charge above happens before this throttle, so a dropped remote shot is still
        // charged.
        if (!IsMyGroup) {
            if (ShotIntervalTime > 0) {
                return;
            }
            ShotIntervalTime = 0.04f;
        }

        //变更炮弹等级
        ChangeGunLevel(gunLevel, level);
        if (CurShowGun) 
        {
            TweenPosition _gunAnimation = CurShowGun.GetComponent<TweenPosition>();
            if (_gunAnimation)
            {
                _gunAnimation.enabled= true;
                _gunAnimation.ResetToBeginning();
                _gunAnimation.PlayForward();
            }

            // Levels below 3 use the first muzzle flash and 3 and above the second.
            if (level < 3) {
                UISpriteAni_Boom.enabled = true;
                UISpriteAni_Boom.ResetToBeginning();
            } else {
                UISpriteAni_Boom2.enabled = true;
                UISpriteAni_Boom2.ResetToBeginning();
            }

        }
        // The bullet prefab is chosen by both gun status and level.
        Transform _bullet = GamePoolManager_40000118.Instance.BulletSpawnPool.Spawn(GamePoolManager_40000118.Instance.GetBulletTransformByGunStatus(gunStatus, level));
        // z is forced to 0 so the bullet sits in the 2D play plane.
        _bullet.position = new Vector3(Trans_BulletPosition.position.x, Trans_BulletPosition.position.y, 0);
        _bullet.eulerAngles = Trans_BulletPosition.eulerAngles;
		_bullet.localScale = Vector3.one;

        Bullet_40000118 _btScript = _bullet.GetComponent<Bullet_40000118>();
        // Without a locked fish the gun turns to the given zRotation; with one, Update aims it.
        if (FollowTargetFish == null) {
            Parent_Gun.localEulerAngles = new Vector3(0, 0, zRotation);
        }
        // The birth point is converted into the bullet pool's local space before it is passed to
        // the bullet.
        Vector3 _birthPoint = GamePoolManager_40000118.Instance.BulletSpawnPool.transform.InverseTransformPoint(Trans_BulletPosition.position);
        _btScript.InitData(FollowTargetFish, this, _birthPoint, IsMyGroup, bulletID, gunStatus, JiQiRen, ChairID, level);
        // Matching decrements happen outside this class; the setter stops the count going below
        // zero.
        BulletShotNotDestroyCount++;

        //---------------------------------------------------
        //炮台表现更换
        //If the gun is stage of RAILGUN type.
        if (_gunStatus == (int)GunStatusEnum.Railgun) {
            railgunGO.gameObject.SetActive(false);
            railgunAnim.ResetToBeginning();
            railgunAnim.enabled = true;
            railgunAnim.gameObject.SetActive(true);
            // The local seat loses shooting and rotation after firing the railgun.
            if (UserInfo.iDeskStation == GameManager_40000118.Instance.MyUserInfo.iDeskStation) {
                GameUIManager_40000118.Instance.DisableShotGun();
                GameUIManager_40000118.Instance.IsCanRotateGun = false;
            }
            FishManager_40000118.Instance.Fish30RailgunGunEffectDestroy();
            // The railgun fires once, then the gun returns to Normal.
            ChangeGunStatus();//recover the gun status to the normal status
        }
    }

    /// <summary>
    /// 如果子弹等级高，则强制该卡牌为普通子弹
    /// 高级卡牌状态:钻头，究极，激光
    /// </summary>
    public void RecoverGunStatus() {
        // Falls back to Big (1) when isSpeed is on, otherwise Normal (0), and tells the server the
        // new status.
        int _status = GameUIManager_40000118.Instance.isSpeed ? 1 : 0;
        ChangeGunStatus(_status);
        GameUIManager_40000118.Instance.ChangeGunToServer(_status);
    }

    public bool IsFree {
        get{
            // These three statuses are the ones ShotGun does not charge for.
            return _gunStatus == (int)GunStatusEnum.Fire || _gunStatus == (int)GunStatusEnum.ZuanTou || _gunStatus == (int)GunStatusEnum.Railgun;
        }
    }
    /// <summary>
    /// After reconnecting, the lock panel and marker start hidden.
    /// </summary>
    public void ReconnectInit() {
        if (Obj_ShotTarget != null && Obj_ShotTarget.activeSelf) {
            Obj_ShotTarget.SetActive(false);
        }
        if (Trans_Aim != null && Trans_Aim.gameObject.activeSelf) {
            Trans_Aim.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the money animation.
    /// </summary>
    /// <param name="totalMoney">Total money.</param>
    /// <param name="rateNum">Rate number.</param>
    public void AddMoneyAnimation(int totalMoney, int rateNum, bool isUp)
    {
        // A new popup restarts the 3-second timer Update uses to hide slot 2.
        HideTime = 3;
        // When slot 0 is taken, slot 2 is destroyed and the others shift up one, freeing slot 0.
        if (MoneyAnimations[0] != null)
        {
            if (MoneyAnimations[2] != null)
            {
                GameObject.Destroy(MoneyAnimations[2]);
            }

            for (int i = 2; i >= 1; i--)
            {
                MoneyAnimations[i] = MoneyAnimations[i - 1];
            }
            MoneyAnimations[0] = null;
        }
        IsMoneyRed = !IsMoneyRed;

        GameObject _animation;
        if (isUp)
        {
            _animation = (Object.Instantiate(GamePoolManager_40000118.Instance.MoneyAnimation_Up) as Transform).gameObject;
        }
        else
        {
            _animation = (Object.Instantiate(GamePoolManager_40000118.Instance.MoneyAnimation) as Transform).gameObject;
        }
        bool _isLeft = false;
        // The new popup goes just below the lowest filled slot among 1 and 2, or into slot 2 if
        // both are empty. Example from empty: first call uses slot 2, then slot 1, then slot 0;
        // the fourth call shifts and also uses slot 0.
        for (int i = 1; i <= 2; i++)
        {
            if (MoneyAnimations[i] != null)
            {
                if (MoneyAnimations[i - 1])
                {
                    GameObject.Destroy(MoneyAnimations[i - 1]);
                }
                MoneyAnimations[i - 1] = _animation;
                _isLeft = true;
                break;
            }
        }
        if (!_isLeft)
        {
            if (MoneyAnimations[2])
            {
                GameObject.Destroy(MoneyAnimations[2]);
            }
            MoneyAnimations[2] = _animation;

        }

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

        // Needs the prefab to carry UIMoneyEffect_40000118; this panel passes itself as the owner.
        _animation.GetComponent<UIMoneyEffect_40000118>().InitData(totalMoney, rateNum, IsMoneyRed, isUp, this);
    }

    /// <summary>
    /// 是否是上面的玩家
    /// </summary>
    public bool IsUpPlayer
    {
        get
        {
            // Seats 0 and 1 are at the bottom and seats 2 and up at the top; Update mirrors the
            // aim angle for the top.
            return _index >= 2;
        }
    }

    public void SetIsCompetition( bool _is ) {
        is_competition = _is;

        //延迟赋值造成的显示不对
        if (temp_score > 0) {
            ShowCompetitionScore(temp_score);
        }
    }

    public void CompetitionBreakLine() {

        if (Obj_CompetitionCostGold == null) {
            return;
        }

        if (Obj_CompetitionCostGold.activeSelf) {
            Obj_CompetitionCostGold.SetActive(false);
        }

        // A disconnect leaves competition mode and discards any buffered score.
        is_competition = false;
        temp_score = 0;

    }

    public void ShowCompetitionRank( One_AwardCompetition _award ) {

		//stop competition handing score temp.
        SetIsCompetition( false );

        competition_cost_gold = 0;

        StartCoroutine(WaitShowCompetitionRank(_award,0.2f));
    }

    IEnumerator WaitShowCompetitionRank( One_AwardCompetition _award, float _interval_time ) {

        // Ranks appear one after another: rank 1 after 0.2 s, rank 3 after 1.2 + 0.6 = 1.8 s.
        yield return new WaitForSeconds((_award.rank > 1 ? 1.2f:0f) + _award.rank * _interval_time);

        // If the rank panel is already showing, nothing runs, including the hide timer below.
        if (!Obj_CompetitionRank.activeSelf) {
            Obj_CompetitionRank.SetActive(true);

            //rank tween animation
            TweenPosition _tweener = Obj_CompetitionRank.GetComponent<TweenPosition>();
            Obj_CompetitionRank.GetComponent<TweenAlpha>().PlayForward();
            _tweener.PlayForward();

            //rank sprite image
            UISprite _sprite_rank = Obj_CompetitionRank.transform.FindChild("PM_Target").GetComponent<UISprite>();
            _sprite_rank.spriteName = string.Format("{0}_{1}", "UI_Game_NO", _award.rank);

            //合并信息
            UILabel _label = Obj_CompetitionRank.transform.FindChild("Label").GetComponent<UILabel>();
            // The shown reward is award plus returnBeas.
            _label.text = string.Format("奖励{0}游戏币", _award.award + _award.returnBeas);

            if (_award.rank == 1 || _award.rank == 2) {
                // Ranks 1 and 2 play the coin burst when the slide-in ends; the particle is
                // created on first use and reused later.
                _tweener.AddOnFinished(() => {
                    if (particle_coin_boom == null) {
                        GameObject particle_coin_boom_obj = Instantiate(GameUIManager_40000118.Instance.Dic_Assets_Particle["Particle_CoinBoom"]) as GameObject;
                        particle_coin_boom_obj.transform.parent = particle_coin_boom_parent;
                        particle_coin_boom_obj.transform.localScale = Vector3.one;
                        particle_coin_boom_obj.transform.localPosition = Vector3.zero;

                        particle_coin_boom = particle_coin_boom_obj.GetComponent<ParticleSystem>();
                    }

                    particle_coin_boom.gameObject.SetActive(true);
                    particle_coin_boom.Play(true);

                    // Only rank 1 also scales the rank badge and shows the crown.
                    if (_award.rank == 1) {
                        _sprite_rank.GetComponent<TweenScale>().PlayForward();

                        Transform _tr_crown = Obj_CompetitionRank.transform.FindChild("Sprite_HG");
                        _tr_crown.gameObject.SetActive(true);
                        _tr_crown.GetComponent<TweenScale>().PlayForward();
                    }
                });
            }


             
            // Waits the display time minus the delay above, so every rank hides
            // iCompetitionFrameDisPpayTs seconds after ShowCompetitionRank. Example rank 3 with 5
            // s: waits 5 - 0.6 - 1.2 = 3.2 s.
            StartCoroutine(HideCompetitionRank( ( UICompetition_40000118.CompetitionRuleData.iCompetitionFrameDisPpayTs - (_interval_time ) * _award.rank- (_award.rank>1?1.2f:0f) )   ));
        }
    }

    IEnumerator HideCompetitionRank( float _time ) {
        yield return new WaitForSeconds( _time );

        Obj_CompetitionRank.SetActive(false);
        TweenPosition _tweener = Obj_CompetitionRank.GetComponent<TweenPosition>();
        _tweener.ResetToBeginning();
        _tweener.enabled = false;
        // AddOnFinished adds a callback each time a rank is shown; clearing it here stops
        // callbacks stacking up across rounds.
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


    bool is_competition = false;
    int competition_cost_gold = 0;
    int temp_score = 0;
    public void ShowCompetitionScore(  int _score ) {

        // Outside competition mode the score is only kept; SetIsCompetition(true) shows it later.
        if (!is_competition) {
            temp_score = _score;
            return;
        }

        if (Obj_CompetitionCostGold == null) {
            return;
        }

        if (!Obj_CompetitionCostGold.activeSelf) {
            Obj_CompetitionCostGold.SetActive(true);
        }

        UILabel _label = Obj_CompetitionCostGold.transform.FindChild("Label").GetComponent<UILabel>();
        // Shown as "X" followed by the score.
        _label.text = string.Format("X{0}",_score);
    }

    /// <summary>
    /// Hides the score and drops the buffer but leaves competition mode as it was.
    /// </summary>
    public void CompetitionOver() {
        if(Obj_CompetitionCostGold != null){
            Obj_CompetitionCostGold.SetActive(false);
            temp_score = 0;
        }
    }

    /// <summary>
    /// Each hit restarts the animation and the 2-second hide timer, so the counter hides 2 s after
    /// the last hit: hits at 0 s and 1.5 s hide it at 3.5 s.
    /// </summary>
    public void DoubleHit( int _count ) {
        if (!trans_dounble_hit.gameObject.activeSelf) {
            trans_dounble_hit.gameObject.SetActive(true);
        }

        Animation _anim = trans_dounble_hit.GetComponent<Animation>();
        _anim.Play("LJ_Animations");

        label_double_hit_count.text = _count.ToString();
        // Stopping the previous timer keeps an earlier hit from hiding the counter while a newer
        // combo is still going.
        if (double_hit_coroutine != null) {
            StopCoroutine(double_hit_coroutine);
        }
        double_hit_coroutine = StartCoroutine(DoubleHitAnimationPlayOver());
    }

    IEnumerator DoubleHitAnimationPlayOver() {
        yield return new WaitForSeconds( 2f );
        trans_dounble_hit.gameObject.SetActive(false);
    }





}
}
