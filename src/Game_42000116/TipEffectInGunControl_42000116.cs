/*
 * Places one player's special-kill tips under fixed anchor transforms and drives their life cycle.
 * Each tip is instantiated under its anchor with local position, rotation and scale reset. The
 * SDLS, ZTP and railgun tips are cached in fields, so later calls can add markers, register a shot
 * or show the score; the score coroutines clear the cache when they schedule destruction. The
 * coroutine methods return enumerators, so they run only when passed to StartCoroutine. Gun and
 * money changes happen only when this group's seat matches the local player's.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class TipEffectInGunControl_42000116 : MonoBehaviour
    {
        //玩家组
        public UIPlayerGroup_42000116 PlayerGroupGun;

        //鱼死亡的Tip特效的父节点
        public Transform FishDeadPos;   //鱼死亡的Tip节点
        public Transform FishXFYDeadPos;  //鱼死亡的Tip节点
        public Transform FishSDLSDeadPos;   //鱼死亡的Tip节点
        public Transform FishZTPDeadPos;   //炸弹死亡的Tip节点
        public Transform FishRailgunDeadPos;   //电磁炮死亡的Tip节点
        public Transform FishZDXDeadPos;   //炸弹死亡的Tip节点
        public Transform FishBossDeadPos;   //boss死亡的Tip节点

        public GameObject TipEffectBWJ;

        //鱼死亡的Tip特效
        public Transform XFYDeadEffectTipPrefab;
        public Transform SDLSDeadEffectTipPrefab;
        public Transform ZTPDeadEffectTipPrefab;
        public Transform RailgunDeadEffectTipPrefab;

        public Transform ZDXDeadEffectTipPrefab;

        public Transform BOSSDeadEffectTipPrefab;

        private SDLSDeadEffectTip_42000116 _sdlsDeadEffectTip;
        private ZTPEffectTip_42000116 _ztpEffectTip;
        private RailgunEffectTip_42000116 _railgunEffectTip;

        void Start()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// Returns an anchor's position in Parent_GameUI's local space. Types 1 to 4 map to the
        /// normal, XFY, SDLS and boss anchors; any other type returns Vector3.zero.
        /// </summary>
        public Vector3 GetPosByType(int type)
        {
            Vector3 pos = Vector3.zero;
            switch (type)
            {
                case 1:
                    pos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(FishDeadPos.position);
                    break;
                case 2:
                    pos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(FishXFYDeadPos.position);
                    break;
                case 3:
                    pos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(FishSDLSDeadPos.position);
                    break;
                case 4:
                    pos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(FishBossDeadPos.position);
                    break;
            }
            return pos;
        }

        public void PlayTipEffectByType(int type)
        {
            // The coroutine runs on this component, so deactivating this object stops a type-1
            // display before TipEffectBWJ is hidden again.
            StartCoroutine(DoPlayTipEffectByType(type));
        }

        System.Collections.IEnumerator DoPlayTipEffectByType(int type)
        {
            // Only type 1 does anything, showing TipEffectBWJ for seven seconds; other types end
            // after one frame.
            switch (type)
            {
                case 1:
                    TipEffectBWJ.SetActive(true);
                    yield return new WaitForSeconds(7);
                    TipEffectBWJ.SetActive(false);
                    break;
            }
            yield return null;
        }

        public void ShowXFYDeadEffectTip(int baseRate, int score, int fishId)
        {
            Transform instance = Instantiate(XFYDeadEffectTipPrefab) as Transform;
            instance.parent = FishXFYDeadPos;
            instance.localPosition = Vector3.zero;
            instance.localScale = Vector3.one;
            instance.localEulerAngles = Vector3.zero;
            XFYDeadEffectTip_42000116 tip = instance.GetComponent<XFYDeadEffectTip_42000116>();
            tip.Show(baseRate, score, fishId);
        }

        public void ShowSDLSDeadEffectTip(int baseRate)
        {
            Transform instance = Instantiate(SDLSDeadEffectTipPrefab) as Transform;
            instance.parent = FishSDLSDeadPos;
            instance.localPosition = Vector3.zero;
            instance.localScale = Vector3.one;
            instance.localEulerAngles = Vector3.zero;
            // This replaces any earlier SDLS tip reference, though that older tip's own 30-second
            // destroy still applies.
            _sdlsDeadEffectTip = instance.GetComponent<SDLSDeadEffectTip_42000116>();
            _sdlsDeadEffectTip.Show(baseRate);
            // The 30-second destroy removes the tip even if the score is never shown.
            Destroy(_sdlsDeadEffectTip.gameObject, 30);
        }

        /// <summary>
        /// Must follow ShowSDLSDeadEffectTip and come before the score coroutine clears the field;
        /// otherwise the call fails on a null or destroyed reference.
        /// </summary>
        public void SetSDLSDeadEffectTips(Vector3 pos)
        {
            _sdlsDeadEffectTip.SetTipLocation(pos);
        }

        public System.Collections.IEnumerator ShowSDLSDeadEffectScore(float delayTime, int score)
        {
            // The markers are hidden at once, before the delay, while the score waits for
            // delayTime.
            if ((bool)_sdlsDeadEffectTip)
                _sdlsDeadEffectTip.HideTips();
            yield return new WaitForSeconds(delayTime);
            if ((bool)_sdlsDeadEffectTip)
            {
                _sdlsDeadEffectTip.ShowScore(score);
                Destroy(_sdlsDeadEffectTip.gameObject, 5f);
                // Clearing the field keeps later calls from touching a tip that is already
                // scheduled for destruction.
                _sdlsDeadEffectTip = null;
            }
        }

        public void ZTPHasShot()
        {
            if ((bool)_ztpEffectTip)
                _ztpEffectTip.HasShot();
        }

        public System.Collections.IEnumerator ShowZTPDeadEffectTip(float delayTime, int gunRate)
        {
            yield return new WaitForSeconds(delayTime);

            Transform tmp = Instantiate(ZTPDeadEffectTipPrefab) as Transform;
            tmp.parent = FishZTPDeadPos;
            tmp.localPosition = Vector3.zero;
            tmp.localScale = Vector3.one;
            tmp.localEulerAngles = Vector3.zero;
            // isMine compares seats, so the same code serves every player's group, and only the
            // local one gets its gun re-enabled.
            bool isMine = PlayerGroupGun.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
            _ztpEffectTip = tmp.GetComponent<ZTPEffectTip_42000116>();
            _ztpEffectTip.Show(gunRate, isMine);
            PlayerGroupGun.ShowStatsScore(gunRate);//自己结算面板上的
            PlayerGroupGun.ztpStatsIcon.SetActive(true);
            if (isMine)
                GameUIManager_42000116.Instance.EnableShotGun();
        }

        public System.Collections.IEnumerator ShowZTPDeadEffectScore(float delayTime, int score)
        {
            // The stats panel gets the score right away; the tip shows it only after the delay.
            PlayerGroupGun.ChangeStatsScore(score, false);
            yield return new WaitForSeconds(delayTime);
            if ((bool)_ztpEffectTip)
            {
                _ztpEffectTip.ShowScore(score);
                // The timer starts after the wait, so the tip lasts delayTime plus five more
                // seconds.
                Destroy(_ztpEffectTip.gameObject, delayTime + 5f);
                _ztpEffectTip = null;
            }

            // This runs even when no tip exists, so the panel is still hidden and the local
            // player's gun and money are restored.
            PlayerGroupGun.HideStatsScore();
            if (PlayerGroupGun.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
            {
                GameUIManager_42000116.Instance.EnableShotGun();
                GameUIManager_42000116.Instance.EnableChangeGunRate();
                PlayerGroupGun.RecoverGunStatus();
                FishManager_42000116.Instance.ChangeMineMoney(score);
                AudioManager_42000116.Instance.PlayBombEndWin();
            }
        }

        public void RailgunHasShot()
        {
            // Marks the cached railgun tip as fired, which hides its countdown and stops
            // auto-fire; this is skipped if the tip is gone.
            if ((bool)_railgunEffectTip)
                _railgunEffectTip.HasShot();
        }

        public System.Collections.IEnumerator ShowRailgunDeadEffectTip(float delayTime, int gunRate)
        {
            yield return new WaitForSeconds(delayTime);

            Transform tmp = Instantiate(RailgunDeadEffectTipPrefab) as Transform;
            tmp.parent = FishRailgunDeadPos;
            tmp.localPosition = Vector3.zero;
            tmp.localScale = Vector3.one;
            tmp.localEulerAngles = Vector3.zero;
            bool isMine = PlayerGroupGun.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
            _railgunEffectTip = tmp.GetComponent<RailgunEffectTip_42000116>();
            // Passing isMine lets the tip auto-fire only for the local player when its countdown
            // runs out.
            _railgunEffectTip.Show(gunRate, isMine);

            if (isMine)
                GameUIManager_42000116.Instance.EnableShotGun();
        }

        public System.Collections.IEnumerator ShowRailgunDeadEffectScore(float delayTime, int score)
        {
            yield return new WaitForSeconds(delayTime);
            if ((bool)_railgunEffectTip)
            {
                _railgunEffectTip.ShowScore(score);
                Destroy(_railgunEffectTip.gameObject, delayTime + 5f);
                _railgunEffectTip = null;
            }

            // Besides what the bomb path restores, this also re-enables gun rotation and fish
            // locking for the local player.
            if (PlayerGroupGun.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
            {
                GameUIManager_42000116.Instance.EnableShotGun();
                GameUIManager_42000116.Instance.IsCanRotateGun = true;
                GameUIManager_42000116.Instance.EnableChangeGunRate();
                GameUIManager_42000116.Instance.EnableCanUseLockFish();
                PlayerGroupGun.RecoverGunStatus();
                FishManager_42000116.Instance.ChangeMineMoney(score);
            }
        }

        //显示炸弹鱼的Tip
        public void ShowZDXDeadEffectTip(CMD_S_HitLhzdxFish hitFish, List<stLhzdxZhenItem> zhenList)
        {
            Transform instance = Instantiate(ZDXDeadEffectTipPrefab) as Transform;
            instance.parent = FishZDXDeadPos;
            instance.localPosition = Vector3.zero;
            instance.localScale = Vector3.one;
            instance.localEulerAngles = Vector3.zero;
            ZDXDeadEffectTip_42000116 tip = instance.GetComponent<ZDXDeadEffectTip_42000116>();
            tip.Show(hitFish, zhenList);
        }

        //显示BOSS的Tip
        public Transform ShowBossDeadEffectTip(int fishId)
        {
            Transform instance = Instantiate(BOSSDeadEffectTipPrefab) as Transform;
            instance.parent = FishBossDeadPos;
            instance.localPosition = Vector3.zero;
            instance.localScale = Vector3.one;
            instance.localEulerAngles = Vector3.zero;

            // The sprite name is built from the fish id, so an id of 3 gives Win_Boss_Fish3. The
            // instance is returned with no timed destroy, so removing it is left to the caller.
            instance.GetChild(0).GetComponent<UISprite>().spriteName = "Win_Boss_Fish" + fishId;

            return instance;
        }

        /// <summary>
        /// Destroys any cached tips and clears all three fields, so calls made after reconnecting
        /// find nothing.
        /// </summary>
        public void ReconnectInit()
        {
            if ((bool)_railgunEffectTip)
                Destroy(_railgunEffectTip.gameObject);
            _railgunEffectTip = null;
            if ((bool)_ztpEffectTip)
                Destroy(_ztpEffectTip.gameObject);
            _ztpEffectTip = null;
            if ((bool)_sdlsDeadEffectTip)
                Destroy(_sdlsDeadEffectTip.gameObject);
            _sdlsDeadEffectTip = null;
        }
    }
}
