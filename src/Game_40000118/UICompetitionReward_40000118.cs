/*
 * Panel that shows the three competition award amounts, read from the static rule data held by
 * UICompetition_40000118, and a countdown number that callers refresh through UpdateTime. Hide
 * shrinks the rule and reward parts and moves them toward the given button over one second while
 * fading the panel, then destroys it. Destroying the panel unloads the attached asset bundle,
 * including objects loaded from it.
 */
namespace Game_40000118{
public class UICompetitionReward_40000118 : UnityEngine.MonoBehaviour {
	
	public UILabel [] reward_label = new UILabel[3];
	
	public UILabel prepare_time;
	
	public UnityEngine.GameObject game_title;
	public UnityEngine.GameObject game_reward;
	public UnityEngine.GameObject game_rule;
	public UnityEngine.GameObject game_tips;
	public UnityEngine.AssetBundle assetBundle;

	// Use this for initialization
	void Start () {
		this.gameObject.AddComponent<AssignDefaultFont>();		
	}
	
	public void Show(int _time)
	{
		// CompetitionRuleData must be assigned before Show is called.
		reward_label[0].text = UICompetition_40000118.CompetitionRuleData.iFirstAward.ToString();
		reward_label[1].text = UICompetition_40000118.CompetitionRuleData.iSecondAward.ToString();
		reward_label[2].text = UICompetition_40000118.CompetitionRuleData.iThirdAward.ToString();
		UpdateTime(_time);
	}
	
	public void Hide(UnityEngine.GameObject _btn)
	{
		TweenPosition.Begin(this.game_rule,1f,_btn.transform.position,true);
		TweenPosition.Begin(this.game_reward,1f,_btn.transform.position,true);
		TweenScale.Begin(this.game_rule,1f,UnityEngine.Vector3.one * 0.1f);
		TweenScale.Begin(this.game_reward,1f,UnityEngine.Vector3.one * 0.1f);
		this.GetComponent<TweenAlpha>().Play();
		this.GetComponent<TweenAlpha>().AddOnFinished(delegate() {
			UnityEngine.Object.Destroy(this.gameObject);
		});
	}
	
	public void UpdateTime(int _time)
	{
		this.prepare_time.text = _time.ToString();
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
