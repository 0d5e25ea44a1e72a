/*
 * Scrolls an NGUI wrap-content list by stepping its scroll view's panel from one coordinate to
 * another, one integer step per timer tick. Init must run first: it resets state, finds the parent
 * UIScrollView, stores the finish callback and builds a ring of Item records, and Move does
 * nothing until Init has set the init flag. Each tick moves the panel, shifts its clip offset and
 * rewraps the children; the last tick stops the timer and calls the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContentGrid : UIWrapContent
{
    public class Item
    {
        public object Value;
        public int IndexPrevious;
        public int IndexNext;
        public int Index;
    }
    UIScrollView _scorll;

    EventDelegate.Callback _onFinishScroll;


    readonly List<Item> _tempDatas = new List<Item>();
    byte _initTag;


    public void Init(BetterList<object> datas = null, EventDelegate.Callback onFinishScroll = null)
    {
        // Clears the flag, items and callback, so a repeated Init starts from an empty list.
        OnDestory();

        _scorll = NGUITools.FindInParents<UIScrollView>(gameObject);
        _onFinishScroll = onFinishScroll;

        if (datas != null)
        {
            for (var i = 0; i < datas.size; i++)
            {
                var item = new Item();
                item.Value = datas[i];
                // Neighbour indexes wrap around: with 3 values, item 2 gets next 0 and item 0 gets
                // previous 2, and a single value points to itself both ways.
                var nextIndex = i + 1;
                if (nextIndex > datas.size - 1)
                    nextIndex = 0;
                item.IndexNext = nextIndex;
                var previousIndex = i - 1;
                if (previousIndex < 0)
                    previousIndex = datas.size - 1;
                item.IndexPrevious = previousIndex;
                item.Index = i;

                _tempDatas.Add(item);
            }
        }


        _initTag = 1;
    }

    public void Move(int from, int to)
    {
        if (_initTag == 0)
        {
            Debuger.LogTip("not init!!!");
            return;
        }

        // The duration is fixed at 1 with 52 ticks, so each step is (to - from) / 52; from 0 to
        // 520 moves 10 per tick.
        UpdatelocalPosition(_scorll, 1, from, to, 52);
    }

    protected override void UpdateItem(Transform item, int index)
    {
        base.UpdateItem(item, index);
    }

    private void UpdatelocalPosition(UIScrollView scorll, int time, int from, int to, int fps = 60)
    {
        if (scorll == null)
        {
            Debuger.LogError("scorll is null!");
            return;
        }

        // The timer lives on the scroll view and is added once, then reused by later moves.
        var timer = scorll.GetComponent<RepeatCallback>();
        if (timer == null)
            timer = scorll.gameObject.AddComponent<RepeatCallback>();

        if (timer)
        {
            var isHorizontal = scorll.movement == UIScrollView.Movement.Horizontal;
            var panel = scorll.GetComponent<UIPanel>();

            // Integer division truncates toward zero: from 0 to 30 gives 0, which becomes 1, and
            // from 30 to 0 becomes -1; if from equals to, the step is 1 and the first tick
            // finishes.
            var mnScoreUpdateSpeed = (to - from) / time / fps;
            if (Mathf.Abs(mnScoreUpdateSpeed) < 1)
                mnScoreUpdateSpeed = from > to ? -1 : 1;
            timer.RegRepeatCallback(delegate
            {
                from += mnScoreUpdateSpeed;

                var pos = scorll.transform.localPosition;

                var v = isHorizontal ? new Vector2(from, pos.y) : new Vector2(pos.x, from);

                SetPanellocalPosition(panel, isHorizontal, v);


                // The stop test follows the sign of the step and ends on the first tick that
                // reaches or passes to.
                if (mnScoreUpdateSpeed > 0)
                {
                    if (from >= to)
                    {
                        timer.CancelExcute();
                        if (_onFinishScroll != null)
                            _onFinishScroll();
                        System.GC.Collect();
                    }
                }
                else
                {
                    if (from <= to)
                    {
                        timer.CancelExcute();
                        if (_onFinishScroll != null)
                            _onFinishScroll();
                        System.GC.Collect();
                    }
                }
            }, 0, 1f / fps);
            timer.Excute();
        }
        else
            Debuger.LogError("can't find the RepeatCallback");
    }

    private void SetPanellocalPosition(UIPanel panel, bool isHorizontal, Vector2 position)
    {
        if (panel == null)
        {
            Debuger.LogError("panel is null!");
            return;
        }

        var v = panel.transform.localPosition;
        v.x = position.x;
        v.y = position.y;
        var clipOffset = panel.clipOffset;
        // On the scroll axis the clip offset is the negated panel position, so the visible region
        // stays in place while the content moves.
        if (isHorizontal)
        {
            clipOffset.x = v.x * -1;
            clipOffset.y = v.y;
        }
        else
        {
            clipOffset.x = v.x;
            clipOffset.y = v.y * -1;
        }
        panel.clipOffset = clipOffset;
        panel.transform.localPosition = v;
        panel.transform.localScale = Vector3.one;

        WrapContent();
    }


    void OnDestory()
    {
        _initTag = 0;
        _tempDatas.Clear();
        _onFinishScroll = null;
        System.GC.Collect();
    }
}
