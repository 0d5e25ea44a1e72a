/*
 * Shows four seat lights, one lit for the seat whose turn it is, and a label that counts the
 * remaining seconds down each frame. Awake finds the children Light_0 to Light_3 and Label_Time,
 * and ShowLight sets both.
 */
using UnityEngine;

public class UIFengAndTimeManager_20600400 : MonoBehaviour
{
    private GameObject[] mObjLights;
    private UILabel mUILbl_Time;
    private float mLeftTime;

    void Awake()
    {
        mObjLights = new GameObject[4];
        for (int i = 0; i < mObjLights.Length; i++)
        {
            mObjLights[i] = transform.FindChild("Light_" + i).gameObject;
        }
        mUILbl_Time = transform.FindChild("Label_Time").GetComponent<UILabel>();
    }

    void Update()
    {
        if (mLeftTime > 0)
        {
            mLeftTime -= Time.deltaTime;
            // Rounds up, so 2.3 seconds left shows 3; the Max stops a long last frame from showing
            // a negative number.
            mUILbl_Time.text = Mathf.CeilToInt(Mathf.Max(mLeftTime, 0)).ToString();
        }
    }

    /// <summary>
    /// Lights the seat of that screen direction and shows time seconds counting down; isShow false turns the light off.
    /// </summary>
    public void ShowLight(int direction, int time, bool isShow)
    {
        for (int i = 0; i < mObjLights.Length; i++)
        {
            mObjLights[i].SetActive(isShow && i == direction);
        }
        mUILbl_Time.gameObject.SetActive(isShow);
        mLeftTime = isShow ? time : 0;
        mUILbl_Time.text = time.ToString();
    }
}
