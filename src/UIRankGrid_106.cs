/*
 * Rank row that adds a line sprite chosen by rank and a cover shown for a line state. After the
 * base setup, each piece is looked up by child path if it was not already assigned. Every use
 * checks for null, so rows lacking these children skip those steps.
 */
using UnityEngine;

public class UIRankGrid_106:UIRankGrid
{
    public Transform IconCover;

    public UISprite IconLine;

    protected override void InitUI()
    {
        base.InitUI();

        if (IconLine == null)
        {
            Transform tranIconLine = mTran.FindChild("Sprite_Line");

            if (tranIconLine != null)
            {
                IconLine = tranIconLine.GetComponent<UISprite>();
            }
        }

        if (IconCover == null)
        {
            IconCover = mTran.FindChild("cover");

            if (IconCover != null)
            {
                // The cover starts hidden until OnLineStyle sets it.
                IconCover.gameObject.SetActive(false);
            }
        }
    }

    public override void SetRankIndex(int index)
    {
        base.SetRankIndex(index);

        if (IconLine != null)
        {
            // Ranks 1 to 3 each get their own sprite. Every other index, including 0 and
            // negatives, gets the fourth.
            switch (index)
            {
                case 1:
                    IconLine.spriteName = "pic_paihang1";
                    break;
                case 2:
                    IconLine.spriteName = "pic_paihang2";
                    break;
                case 3:
                    IconLine.spriteName = "pic_paihang3";
                    break;
                default:
                    IconLine.spriteName = "pic_paihang4";
                    break;
            }
        }
    }

    protected override void OnLineStyle(byte state)
    {
        // The cover hides only when state is 1 and shows for any other value.
        if (IconCover != null)
        { IconCover.gameObject.SetActive(state != 1); }
    }
}
