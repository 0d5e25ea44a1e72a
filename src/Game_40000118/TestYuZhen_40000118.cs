/*
 * Fakes room and config data so a fish formation can run without server data, then starts it once
 * assets are ready. Start sets a room ID, a config with a large idle-tip count, and 33 fish base
 * entries. Update waits until the fish manager reports its assets loaded. It then loads formation
 * YuZhenIndex, starts the scene change for SceneIndex, hides the loading screen, and never does
 * this again.
 */
namespace Game_40000118{
public class TestYuZhen_40000118 : UnityEngine.MonoBehaviour
{
	public int YuZhenIndex = 1;
	
	public int SceneIndex = 0;
	
	private bool _isStarted;
	
	private bool _isGameUIInit = false;

	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.CurrentRoomInfo = new RoomInfo();
		GameManager.Instance.CurrentRoomInfo.uNameID = 40000118;
		
		GameManager_40000118.Instance.ConfigData = new CMD_S_CONFIG_INFO();
		GameManager_40000118.Instance.ConfigData.iClientNotOperateTipTimes = 9999;
		
		GameManager_40000118.Instance.HasReceiveConfigData = true;
		
		GameManager_40000118.Instance.ConfigData.fishTypeBaseMul = new Game_Fish.tagFishBaseCfgItem[33];
		
		// Kinds run from 1 to 33 and are stored at index kind-1.
		for(byte i = 1;i <= 33; i++)
		{
			Game_Fish.tagFishBaseCfgItem base_item = new Game_Fish.tagFishBaseCfgItem();
			
			base_item.btFishKind = i;
			
			GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[i-1] = base_item;
		}
	}
	
	void FixUpdate()
	{
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(_isStarted)
			return;
		
		if(!_isGameUIInit && GameUIManager_40000118.Instance)
		{
			GameUIManager_40000118.Instance.MyPlayerGroup = GameUIManager_40000118.Instance.PlayerGroups[0];
			
			_isGameUIInit = true;
		}
		
		if(!FishManager_40000118.Instance || !FishManager_40000118.Instance.IsAssetInitComplete)
			return;
		
		GameManager_40000118.Instance.LoadFishXml2(YuZhenIndex);
		
		StartCoroutine(GameUIManager_40000118.Instance.ChangeSence(SceneIndex, null));
		
		HJLPLoading_40000118.Instance.HideLoading();
		
		_isStarted = true;
	}
}
}
