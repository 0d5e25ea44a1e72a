/*
 * Game-specific summary panel built on the close-button base. It adds a result icon, whose atlas
 * and sprite are copied from another sprite, and a score label.
 */
using UnityEngine;

namespace Game_12205500
{
    public class GameUIJS_12205500 : BaseGameUIJS
    {
        public UISprite IconCard;
        public UILabel LblResult;

        public void SetResult(UISprite card,long score)
        {
            if(card != null && IconCard != null)
            {
                IconCard.atlas = card.atlas;
                IconCard.spriteName = card.spriteName;
            }
            // LblResult is dereferenced for its font size, so it must be assigned. The score
            // passes through CommonManager.GoldRateSToC before display.
            UICommonHelp.SetText(LblResult, CommonManager.GoldRateSToC(score), string.Empty, LblResult.fontSize);
        }

        private void SetLblRoll(UILabel lbl, long from, long to, EventDelegate.Callback onFinishScroll = null)
        {
            UICommonHelp.SetTimeScrollNum(lbl, 1, from, to, lbl.fontSize, 100, onFinishScroll);
        }
    }
}
