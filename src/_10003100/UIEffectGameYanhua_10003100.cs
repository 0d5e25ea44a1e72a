/*
 * Effect object that Create shows with its ManGuanTxt child hidden; ShowManGuanTxt reveals that
 * child later.
 */
using UnityEngine;

namespace _10003100
{
    public class UIEffectGameYanhua_10003100 : MonoBehaviour
    {
        public GameObject ManGuanTxt;

        public void Create()
        {
            gameObject.SetActive(true);
            ManGuanTxt.SetActive(false);
        }

        public void ShowManGuanTxt()
        {
            ManGuanTxt.SetActive(true);
        }
    }
}
