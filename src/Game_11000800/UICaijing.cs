using System.Collections;
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// During betting the jackpot label steps through the server's mHandselData values over the
    /// betting time; at the result it stops on the last jackpot.
    /// </summary>
    public class UICaijing : MonoBehaviour
    {
        public UILabel UILb_Caijin;    //彩金

        public void StatUpdate(GameStateUpdate_Note msg)
        {
            StatUpdate(msg.mHandselData, msg.mHandselCount, msg.mLastHandsel, msg.Tick);
        }

        public void StatUpdate(int[] handselData, int handselCount, int lastHandsel, int leftTick)
        {
            StopAllCoroutines();
            UILb_Caijin.text = lastHandsel.ToString();
            int count = Mathf.Min(handselCount, handselData.Length);
            if (0 < count)
            {
                StartCoroutine(RollCaijin(handselData, count, leftTick));
            }
        }

        IEnumerator RollCaijin(int[] handselData, int count, int leftTick)
        {
            // leftTick is in milliseconds, spread evenly over the values.
            float step = leftTick / 1000.0f / count;
            for (int i = 0; i < count; i++)
            {
                yield return new WaitForSeconds(step);
                UILb_Caijin.text = handselData[i].ToString();
            }
        }

        public void EndUpdate(int lastHandsel)
        {
            EndUpdate();
            UILb_Caijin.text = lastHandsel.ToString();
        }

        public void EndUpdate()
        {
            StopAllCoroutines();
        }
    }
}
