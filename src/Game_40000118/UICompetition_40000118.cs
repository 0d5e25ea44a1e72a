/*
 * Competition rules panel: on Start it wires the close button and fills six labels from the static
 * CompetitionRuleData. Closing plays the alpha tween in reverse and destroys the object when it
 * finishes, which also unloads its asset bundle together with the objects loaded from it.
 */
namespace Game_40000118{
public class UICompetition_40000118 : UnityEngine.MonoBehaviour {
	
	public UIButton UIBtn_Close;
	
	public UILabel UIL_Score;
	public UILabel UIL_FirstReward;
	public UILabel UIL_SecondReward;
	public UILabel UIL_ThirdReward;
	public UILabel UIL_ExtraScore;
	public UILabel UIL_Time;
	public UnityEngine.AssetBundle assetBundle;

	/// <summary>
	/// This is static, so it is shared with the reward panel and must be assigned before either
	/// panel shows.
	/// </summary>
	public static CMD_S_CompetitionRule CompetitionRuleData;

	// Use this for initialization
	void Start () {
	
		this.gameObject.AddComponent<AssignDefaultFont>();
		if(UIBtn_Close)
		{
			EventDelegate.Set(UIBtn_Close.onClick,OnBtnClosePress);
		}
		RefreshUI();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DestroyGameObject()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	void OnBtnClosePress()
	{
		this.GetComponent<TweenAlpha>().PlayReverse();
		// Set replaces any earlier finish handlers, so destroying the object is the only one that
		// runs.
		this.GetComponent<TweenAlpha>().SetOnFinished(DestroyGameObject);
	}

	public void RefreshUI()
	{
		this.UIL_Score.text = CompetitionRuleData.iCompetitionLowScore.ToString();
		this.UIL_FirstReward.text = CompetitionRuleData.iFirstAward.ToString();
		this.UIL_SecondReward.text = CompetitionRuleData.iSecondAward.ToString();
		this.UIL_ThirdReward.text = CompetitionRuleData.iThirdAward.ToString();
		this.UIL_Time.text = CompetitionRuleData.iCompetitionTime.ToString();
		this.UIL_ExtraScore.text = CompetitionRuleData.iExtraScore.ToString();
	}
	
	void OnDestroy()
	{
		if(assetBundle)
		{
			assetBundle.Unload(true);
			assetBundle = null;
		}
	}
}
}
