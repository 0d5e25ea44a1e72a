/*
 * Drives a slot-style board UI built from inspector fields: a 24-icon ring, four bet bars, eight
 * side counters and three counters on the other side. ResetUI fills every label and icon, lights
 * ring slot 0 and rebuilds the _itemsIconIndexs ring that PlayRollChange walks, so it must run
 * before StartRoll. StartRoll updates the score labels and reveals the bet results bar by bar. It
 * then moves a light backwards around the ring in three slowing phases, optionally plays win
 * animations on the bet bars, and finally clears them and writes the win and count labels. All
 * sequencing uses vp_Timer delays, and StartRoll returns the total seconds until its last step
 * runs.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Game_12300100
{
    public class GameUIMary_12300100:MonoBehaviour
    {
        public UILabel LblScore;
        public UILabel LblScoreWin;
        public UILabel LblScoreBet;
        public UILabel LblNum;
        /// <summary>
        /// These are the ring slots. PlayRollChange's step counts assume 24 of them, and ResetUI
        /// reads itemIcon24 once for every slot here.
        /// </summary>
        public GameObject[] ItemsIcon=new GameObject[24];
        public GameObject[] ItemsBet=new GameObject[4];//推币的View条 数量
        public UIAtlas[] Atlases=new UIAtlas[3];//所使用的图集
        public GameObject[] ItemsJS = new GameObject[8];//左面的 劲松
        public GameObject[] ItemsMary = new GameObject[3];//右面的 玛丽
        /// <summary>
        /// Member names are used directly as ring sprite names. The trailing _U is the unlit form,
        /// which SetIconLight swaps with _N to light a slot.
        /// </summary>
        public enum EIconIcon : byte
        {
            UI_Mary_Icon01_U = 0,
            UI_Mary_Icon02_U,
            UI_Mary_Icon03_U,
            UI_Mary_Icon04_U,
            UI_Mary_Icon05_U,
            UI_Mary_Icon06_U,
            UI_Mary_Icon07_U,
            UI_Mary_Icon08_U,
            UI_Mary_Icon09_U,
        }
        /// <summary>
        /// Member names are used as sprite names for the side counters' icons, set by SetJSIcon.
        /// </summary>
        public enum EIconJS : byte
        {
            UI_Mary_JS_Icon02 = 0,
            UI_Mary_JS_Icon03 ,
            UI_Mary_JS_Icon04 ,
            UI_Mary_JS_Icon05 ,
            UI_Mary_JS_Icon06 ,
            UI_Mary_JS_Icon07 ,
            UI_Mary_JS_Icon08 ,
            UI_Mary_JS_Icon09 ,
        }
        private void Start()
        {
            gameObject.AddComponent<AssignDefaultFont>();
        }
        /// <summary>
        /// Restores the idle board without a roll: all four labels, the side and Mary counters,
        /// each bet bar set to data 1 with its Bar hidden, the ring icons, and the light on slot 0.
        /// The setters skip arrays that are too short, but the ring loop below indexes itemIcon24
        /// for every slot, so it needs at least ItemsIcon.Length entries.
        /// </summary>
        public void ResetUI(long socre, int socreWin,int bet, int num, byte[] itemIcon24,int[] itemJs8,int[] itemMary3)
        {
            SetLbl(LblScore, socre);
            SetLbl(LblScoreWin, socreWin);
            SetLbl(LblScoreBet, bet);
            SetLbl(LblNum, num);

            SetJSNum(itemJs8);
            SetJSIcon(new byte[]{0, 1, 2, 3, 4, 5, 6, 7});//强制设置左右边栏编号
            SetMary(itemMary3);//3个玛丽图标数量
            //设置所有赢的情况
            SetBetResult(new byte[] { 1, 1, 1, 1 }, false);
            //Icon赋值；
            SetIconItems(itemIcon24);
            // Lights slot 0 and unlights every other slot, which also raises the roll sound event
            // once.
            SetIconLight(0);
            // Cleared and rebuilt on each reset so PlayRollChange and GetDataByIndex24 only see
            // the current icons.
            _itemsIconIndexs.Clear();
            //链表环  index=0 的上一个是 index  Count-1
            for (int i = 0; i < ItemsIcon.Length; i++)
            {
                // Each node keeps data index i and its value. Neighbours wrap, so with 24 slots
                // node 0 has previous 23 and node 23 has next 0.
                Item item=new Item();
                item.Value = itemIcon24[i];
                int IndexNext = i + 1;
                if (IndexNext > ItemsIcon.Length - 1)
                {
                    IndexNext = 0;
                }
                item.IndexNext = IndexNext;
                int IndexPrevious = i - 1;
                if (IndexPrevious < 0)
                {
                    IndexPrevious = ItemsIcon.Length - 1;
                }
                item.IndexPrevious = IndexPrevious;
                item.Index = i;
                _itemsIconIndexs.Add(item);
            }
        }
        /// <summary>
        /// Returns the value ResetUI stored for the given data index, or 0xff when no node has it,
        /// e.g. before the first ResetUI or for index 24 or -1.
        /// </summary>
        public byte GetDataByIndex24(int index)
        {
            byte data=0xff;var item=_itemsIconIndexs.Find(c=>index==c.Index);if (item!=null)data= item.Value;return data;
        }
        //////////////////////开始滚动 参数 积分  赢的总分 下注条  推币的数量  startIndex开始的index endIndex结束的index 动画 ///////////////////////////////
        public float StartRoll(long socre, int socreWin, int bet, int num, byte[] itemBet4,
            int startIndex,int endIndex, params GameUIManager_12300100.ItemData[] relultAnimDatas)
        {
            //1.先设置积分
            SetLbl(LblScore, socre);
            // LblScore and LblScoreBet change at once, while LblScoreWin and LblNum wait for the
            // final cleanup timer.
            SetLbl(LblScoreBet, bet);
            //文字跑完的时间
            float timeBet = SetBetResult(itemBet4);
            //2.开始单个滚动
            Debug.Log("startIndex=" + startIndex + "  endIndex=" + endIndex);
            // The ring is shown in reverse (SetIconItems), so the light walks back from the start's
            // slot and takes this many steps in its last phase; startIndex 3 and endIndex 7 give 5.
            float timeRoll =PlayRollChange((ItemsIcon.Length - startIndex) % ItemsIcon.Length,((endIndex - startIndex) % ItemsIcon.Length + ItemsIcon.Length) % ItemsIcon.Length + 1);
            Debug.Log("timeQueue0" + timeBet + "  timeQueue1=" + timeRoll);
            // The win step starts only after both the bet reveal and the roll have finished; with
            // four bars (3.0 s) and a length-5 roll (2.18 s) it starts at 3.0 s.
            float timeAnimNext = Mathf.Max(timeBet, timeRoll);
            //3.动画
            if (relultAnimDatas != null && relultAnimDatas.Length > 0 && relultAnimDatas.Length <= ItemsBet.Length)
            {
                // Win animations run only for 1 to ItemsBet.Length entries. Each entry's Index
                // picks the bet bar and must lie within ItemsBet, and its Data picks both the
                // atlas and the frame-name prefix.
                vp_Timer.In(timeAnimNext,
                () =>
                {
                    for (int i = 0; i < relultAnimDatas.Length; i++)
                    {
                        GameUIManager_12300100.ItemData item = relultAnimDatas[i];
                        if (item!=null)
                        {
                            GameObject go = ItemsBet[item.Index];
                            if (go)
                            {
                                Transform trAni = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Ani");
                                if (trAni)
                                {
                                    UISprite sp = trAni.GetComponent<UISprite>();
                                    if (sp)
                                    {
                                        sp.atlas = GetAtlas(item.Data);
                                        TorriZa_Shuihu.UICommonHelp.SetActiveStatus(true, trAni.gameObject);
                                        GameUISpriteAnimation spani = trAni.GetComponent<GameUISpriteAnimation>();
                                        if (spani)
                                        {
                                            // Plays the frames named with the item's prefix once
                                            // at 10 frames per second, restarting from the first
                                            // frame each time a win is shown.
                                            spani.enabled = true;
                                            spani.NamePrefix = GetItemAnimNamePreFix(item.Data);
                                            spani.FramesPerSecond = 10;
                                            spani.Loop = false;
                                            spani.Snap = false;
                                            spani.Type = (byte)(UIBasicSprite.AdvancedType.Tiled | UIBasicSprite.AdvancedType.Invisible);
                                            spani.RebuildSpriteList();
                                            spani.ResetToBeginning();
                                        }
                                    }
                                }
                                Transform trWinBox = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "WinBox");
                                if (trWinBox)
                                {
                                    TorriZa_Shuihu.UICommonHelp.SetActiveStatus(true, trWinBox.gameObject);
                                }
                            }
                        }
                    }
                }, _handleAnimPlay);
                // Six seconds are reserved for the win animation before cleanup, so the example
                // above returns 9.0 instead of 3.0.
                timeAnimNext = timeAnimNext + 6.0f;
            }
            // Cleanup runs whether or not win animations were scheduled. It writes the final win
            // and count labels and hides every bar's Ani and WinBox, including those shown by the
            // earlier timer.
            vp_Timer.In(timeAnimNext,
                () =>
                {
                    //停止赢分的动画
                    SetLbl(LblScoreWin, socreWin);
                    SetLbl(LblNum, num);
                    for (int i = 0; i < ItemsBet.Length; i++)
                    {
                        GameObject go = ItemsBet[i];
                        if (go)
                        {
                            Transform trAni = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Ani");
                            if (trAni)
                            {
                                TorriZa_Shuihu.UICommonHelp.SetActiveStatus(false, trAni.gameObject);
                            }
                            Transform trWinBox = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "WinBox");
                            if (trWinBox)
                            {
                                TorriZa_Shuihu.UICommonHelp.SetActiveStatus(false, trWinBox.gameObject);
                            }
                        }
                    }
                }, _handleAnimStop);
            ///////////////////// 内存回收 ///////////////////////
            GC.Collect();
            // Callers can wait this many seconds for the whole reveal, roll and animation sequence
            // to finish.
            return timeAnimNext;
        }
        //只设置转到时候的次数
        public void SetRollNum(int num)
        {
            SetLbl(LblNum, num);
        }
        /// <summary>
        /// 从startIndex开始播放总Count的亮的动画
        /// </summary>
        private float PlayRollChange(int startIndex,int length)
        {
            // Rejects indices outside the ring built by ResetUI. Before ResetUI the list is empty,
            // so any call ends here and the roll reports zero time.
            if (startIndex >= _itemsIconIndexs.Count || length > _itemsIconIndexs.Count)
            {
                Debug.LogError("out of ranger startIndex=" + startIndex + " length=" + length + " _itemsIconIndexs=" + _itemsIconIndexs.Count);
                return 0;
            }
            // Fixed lap size for the first two phases, independent of ItemsIcon.Length. The 48
            // fast steps plus 24 slower ones make three laps of a 24-slot ring, so the light is
            // back at startIndex when the last phase begins.
            int Count = 24;
            // nextIndex is captured and shared by all three phases' callbacks. Each step lights it
            // and then moves to the previous node, so the light travels to lower slot numbers.
            int nextIndex = startIndex;
            float timeAnim=0.0f;
            // Phase one is 48 steps at 0.01 s, 0.48 s in total.
            vp_Timer.In(0.01f, () =>
            {
                SetIconLight(nextIndex);
                nextIndex = _itemsIconIndexs[nextIndex].IndexPrevious;
            }, Count *2
            , null);
            timeAnim += 0.01f * Count*2f;
            // Phase two is scheduled from inside a timer due when phase one ends, giving 24 steps
            // at 0.05 s, 1.2 s in total.
            vp_Timer.In(timeAnim, () =>
            {
                vp_Timer.In(0.05f, () =>
                {
                    SetIconLight(nextIndex);
                    nextIndex = _itemsIconIndexs[nextIndex].IndexPrevious;
                }, Count
                , null);
            }
            , null
                );
            timeAnim += (0.05f) * Count;
            // Phase three takes length steps at 0.1 s and leaves the light on the last slot it
            // reaches. For example, startIndex 21 and length 5 light slots 21 through 17, and slot
            // 17 shows data index 7.
            vp_Timer.In(timeAnim, () =>
            {
                vp_Timer.In(0.1f, () =>
                {
                    SetIconLight(nextIndex);
                    nextIndex = _itemsIconIndexs[nextIndex].IndexPrevious;
                }, length
                , null
                    );
            }
            , null
                );
            // The returned time is 0.48 + 1.2 + 0.1 × length, e.g. 2.18 s for length 5.
            timeAnim += 0.1f*length;
            Debug.Log("PlayRollChange=" + timeAnim);
            return timeAnim;
        }
        /// <summary>
        /// Maps the enum value obtained for data to an animation frame prefix. Any value outside
        /// UI_Icon_01 to UI_Icon_09 falls back to "Icon01".
        /// </summary>
        private string GetItemAnimNamePreFix(byte data)
        {
            string animName = "Icon01";
            EIconName icon = (EIconName)TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<EIconName>(data);
            switch (icon)
            {
                case EIconName.UI_Icon_01:
                    {
                        animName = "Icon01";
                    }
                    break;
                case EIconName.UI_Icon_02:
                    {
                        animName = "Icon02";
                    }
                    break;
                case EIconName.UI_Icon_03:
                    {
                        animName = "Icon03";
                    }
                    break;
                case EIconName.UI_Icon_04:
                    {
                        animName = "Icon04";
                    }
                    break;
                case EIconName.UI_Icon_05:
                    {
                        animName = "Icon05";
                    }
                    break;
                case EIconName.UI_Icon_06:
                    {
                        animName = "Icon06";
                    }
                    break;
                case EIconName.UI_Icon_07:
                    {
                        animName = "Icon07";
                    }
                    break;
                case EIconName.UI_Icon_08:
                    {
                        animName = "Icon08";
                    }
                    break;
                case EIconName.UI_Icon_09:
                    {
                        animName = "Icon09";
                    }
                    break;
            }
            return animName;
        }
        /// <summary>
        /// Groups data in threes: 1, 2 and 9 use Atlases[0], 3 to 5 use Atlases[1], and 6 to 8 use
        /// Atlases[2]. Any other value, such as 0, returns null.
        /// </summary>
        private UIAtlas GetAtlas(byte data)
        {
            UIAtlas atlas = null;
            if (data == 9 || data == 1 || data == 2)
            {
                atlas = Atlases[0];
            }
            else if (data == 3 || data == 4 || data == 5)
            {
                atlas = Atlases[1];
            }
            else if (data == 6 || data == 7 || data == 8)
            {
                atlas = Atlases[2];
            }
            return atlas;
        }

        ///////////////////////////private  method/////////////////////////////////
        /// <summary>
        /// 设置当前激活的UI
        /// </summary>
        /// <param name="index"></param>
        private void SetIconLight(int index)
        {
            // An index past the end changes nothing and plays no sound, while a negative index
            // unlights every slot.
            if (ItemsIcon.Length <= index)
            {
                return;
            }
            for (int i = 0; i < ItemsIcon.Length; i++)
            {
                GameObject item = ItemsIcon[i];
                if (item)
                {
                    Transform iconTemp = TorriZa_Shuihu.UICommonHelp.GetChildByName(item.transform, "Icon");
                    if (iconTemp)
                    {
                        UISprite sp = iconTemp.GetComponent<UISprite>();
                        if (sp)
                        {
                            // The lit slot uses the _N sprite and all others the _U one. Replace
                            // leaves a name unchanged when it already has the wanted suffix.
                            if (index == i)
                            {
                                sp.spriteName = sp.spriteName.Replace("_U", "_N");
                            }
                            else
                            {
                                sp.spriteName = sp.spriteName.Replace("_N", "_U");
                            }
                        }
                    }
                    Transform childLight = TorriZa_Shuihu.UICommonHelp.GetChildByName(item.transform, "Light");
                    if (childLight)
                    {
                        TorriZa_Shuihu.UICommonHelp.SetActiveStatus(index == i, childLight.gameObject);
                    }
                }
            }
            // Raised on every call, so each step of a roll triggers the roll sound event once.
            EventManager.Instance.Excute((uint)EGameEvent.ON_PLAY_SOUND_BG_ROLL, null, null);
        }
        /// <summary>
        /// If datas is shorter than the ring, the icons stay as they were.
        /// </summary>
        private void SetIconItems(byte[] datas)
        {
            if (datas.Length < ItemsIcon.Length)
            {
                return;
            }
            // Fills the ring in reverse: slot 23 gets datas[1], slot 22 gets datas[2], down to
            // slot 1 with datas[23], and slot 0 wraps to datas[0]. With 24 entries, slot s shows
            // data index (24 − s) % 24, which is the formula StartRoll uses to convert startIndex.
            int dataIndex = 1;
            for (int i = ItemsIcon.Length - 1; i >= 0; i--)
            {
                GameObject item = ItemsIcon[i];
                if (item)
                {
                    Transform iconTemp = TorriZa_Shuihu.UICommonHelp.GetChildByName(item.transform, "Icon");
                    if (iconTemp)
                    {
                        UISprite sp = iconTemp.GetComponent<UISprite>();
                        if (sp)
                        {
                            if (dataIndex == datas.Length)
                            {
                                dataIndex = 0;
                            }
                            byte temp = datas[dataIndex];
                            EIconIcon enumName = (EIconIcon)TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<EIconIcon>(temp);
                            TorriZa_Shuihu.UICommonHelp.SetIcon(sp, enumName.ToString(), false);
                        }
                    }
                }
                // dataIndex advances even for missing slots, so later slots keep their positions.
                dataIndex++;
            }
        }
        /// <summary>
        /// After 0.1 s, resets every bet bar: icon from datas[i], Bar shown only when isRollIcon is
        /// true, Ani and WinBox hidden. It then hides the Bar children one per timer tick from 0.6
        /// s on. Returns 0 without scheduling anything when ItemsBet is null or datas is shorter
        /// than it.
        /// </summary>
        private float SetBetResult(byte[] datas,bool isRollIcon=true)
        {
            float time = 0.0f;
            if (ItemsBet == null || datas.Length < ItemsBet.Length)
            {
                return time;
            }
            time = 0.10f;
            vp_Timer.In(time, () =>
            {
                for (int i = 0; i < ItemsBet.Length; i++)
                {
                    GameObject go = ItemsBet[i];
                    if (go != null)
                    {
                        //Icon
                        Transform trIcon = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Icon");
                        if (trIcon != null)
                        {
                            EIconName temp = (EIconName)TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<EIconName>(datas[i]);
                            UISprite sp = trIcon.GetComponent<UISprite>();
                            TorriZa_Shuihu.UICommonHelp.SetIcon(sp, temp.ToString(), false);
                        }
                        //Bar
                        Transform trBar = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Bar");
                        if (trBar != null)
                        {
                            TorriZa_Shuihu.UICommonHelp.SetActiveStatus(isRollIcon, trBar.gameObject);
                        }
                        //Ani
                        Transform ani = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Ani");
                        if (ani != null)
                        {
                            TorriZa_Shuihu.UICommonHelp.SetActiveStatus(false, ani.gameObject);
                        }
                        //WinBox
                        Transform winBox = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "WinBox");
                        if (winBox != null)
                        {
                            TorriZa_Shuihu.UICommonHelp.SetActiveStatus(false, winBox.gameObject);
                        }
                    }
                }
            }, null);
            time = time + 0.5f;
            // indexTemp is shared by the repeating callback and picks the next bar to hide on each
            // tick.
            int indexTemp = 0;
            vp_Timer.In(time, () =>
            {
                GameObject go = ItemsBet[indexTemp];
                if (go != null)
                {
                    Transform trBar = TorriZa_Shuihu.UICommonHelp.GetChildByName(go.transform, "Bar");
                    if (trBar != null)
                    {
                        TorriZa_Shuihu.UICommonHelp.SetActiveStatus(false, trBar.gameObject);
                    }
                }
                indexTemp++;
            }, ItemsBet.Length, null);
            
            // The returned time is 0.6 × (ItemsBet.Length + 1), so 3.0 s for four bars.
            time = time + time *ItemsBet.Length;
            return time;
        }
        /// <summary>
        /// Needs at least ItemsJS.Length entries. ResetUI always passes 0 to 7, so slot i gets the
        /// EIconJS value resolved from i.
        /// </summary>
        private void SetJSIcon(byte[] iconsData)
        {
            if (iconsData.Length < ItemsJS.Length)
            {
                return;
            }
            for (int i = 0; i < ItemsJS.Length; i++)
            {
                GameObject item = ItemsJS[i];
                if (item)
                {
                    Transform child = TorriZa_Shuihu.UICommonHelp.GetChildByName(item.transform, "Icon");
                    if (child)
                    {
                        UISprite sp = child.GetComponent<UISprite>();
                        if (sp)
                        {
                            byte temp=iconsData[i];
                            EIconJS enumName=(EIconJS)TorriZa_Shuihu.CommonHelp.GetEnumTypeByIndex<EIconJS>(temp);
                            TorriZa_Shuihu.UICommonHelp.SetIcon(sp, enumName.ToString(), false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes each side counter to its Num child as "*" followed by the count, e.g. 5 becomes
        /// "*5". A shorter array changes nothing.
        /// </summary>
        private void SetJSNum(int[]nums)
        {
            if (nums.Length < ItemsJS.Length)
            {
                return;
            }
            for (int i = 0; i < ItemsJS.Length; i++)
            {
                int temp = nums[i];
                GameObject item = ItemsJS[i];
                if (item)
                {
                    Transform child = TorriZa_Shuihu.UICommonHelp.GetChildByName(item.transform, "Num");
                    if (child)
                    {
                        UILabel lbl=child.GetComponent<UILabel>();
                        if (lbl)
                        {
                            TorriZa_Shuihu.UICommonHelp.SetText(lbl,"*"+temp, string.Empty, 26);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the side counters, the label sits on each ItemsMary object itself and shows "x "
        /// plus the count, e.g. "x 2". A shorter array changes nothing.
        /// </summary>
        private void SetMary(int[] datas)
        {
            if (datas.Length < ItemsMary.Length)
            {
                return;
            }
            for (int i = 0; i < ItemsMary.Length; i++)
            {
                GameObject item = ItemsMary[i];
                if (item)
                {
                    UILabel lbl=item.GetComponent<UILabel>();
                    if (lbl)
                    {
                        TorriZa_Shuihu.UICommonHelp.SetText(lbl, "x "+datas[i], string.Empty, 30);
                    }
                }
            }
        }
        /// <summary>
        /// Shared setter for the score, win, bet and count labels, taking long or int values as
        /// object.
        /// </summary>
        private void SetLbl(UILabel lbl,object obj)
        {
            TorriZa_Shuihu.UICommonHelp.SetText(lbl,obj, string.Empty, 30);
        }
        //当前Item的index
        public class Item
        {
            /// <summary>
            /// Ring node filled by ResetUI. Its neighbour indices wrap at both ends of the ring.
            /// </summary>
            public byte Value;//当前的值
            public int IndexPrevious;//上一组
            public int IndexNext;//下一组
            public int Index;//当前index
        }

        /// <summary>
        /// Ring of nodes indexed by data position, built by ResetUI and read by PlayRollChange and
        /// GetDataByIndex24.
        /// </summary>
        private readonly List<Item> _itemsIconIndexs=new List<Item>();
        /// <summary>
        /// Handles for the win-animation and cleanup timers started by StartRoll, kept so OnDestroy
        /// can cancel them.
        /// </summary>
        private vp_Timer.Handle _handleAnimPlay = new vp_Timer.Handle();
        private vp_Timer.Handle _handleAnimStop = new vp_Timer.Handle();
        /// <summary>
        /// Cancels the pending win-animation and cleanup callbacks so they do not run after this
        /// component is destroyed, then empties the ring.
        /// </summary>
        private void OnDestroy()
        {
            _handleAnimPlay.Cancel();
            _handleAnimStop.Cancel();
            _itemsIconIndexs.Clear();
        }
        
    }


}
