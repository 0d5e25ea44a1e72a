using UnityEngine;

/// <summary>
/// Assign default font for from bundle
/// </summary>
public class AssignDefaultFont : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        // Labels are filled by CommonManager.GetSelfComponent; the GetComponentsInChildren result
        // below is not used.
        var nguiLabels = new BetterList<UILabel>();
        CommonManager.GetSelfComponent<UILabel>(base.transform, nguiLabels);
        var ccLabels = base.GetComponentsInChildren<UILabel>();
        var count = nguiLabels.size;
        for (var i = 0; i < count; i++)
        {
            //null or default is root path
            if (nguiLabels[i].bitmapFont == null || nguiLabels[i].bitmapFont.name.Equals("HT_Font"))
            {
                nguiLabels[i].bitmapFont = DynamicUILoad.Instance.GetFont(GlobleConst.GetSkinResName("HT_Font"));
            }
        }
    }


    void Start()
    {
    }

    void Update()
    {

    }
}
