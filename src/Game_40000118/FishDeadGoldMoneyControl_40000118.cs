/*
 * Keeps a gold-number display on a fish after each frame's movement, with its local z forced to
 * -1000; once the fish transform is gone, the display moves itself under the gold-number pool and
 * despawns.
 */
namespace Game_40000118{
public class FishDeadGoldMoneyControl_40000118 : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public UnityEngine.Transform FishTrans;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(FishTrans)
		{
			transform.position = FishTrans.position;
			transform.localPosition = new UnityEngine.Vector3(transform.localPosition.x,transform.localPosition.y,-1000);
		}else{
			transform.parent = GamePoolManager_40000118.Instance.GoldNumSpawnPool.transform;
			GamePoolManager_40000118.Instance.GoldNumSpawnPool.Despawn(transform);
		}
	}
}
}
