/*
 * Shows a road of items, each set from a pair of bytes, built from an asset bundle and reused
 * between calls. ReSet loads the bundle if Awake has not, sets one item per entry and hides the
 * rest. OnClosePress destroys all items through GameManager_11301800 and empties the list, leaving
 * this component ready to build them again.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using System.Timers;

public class UISmallRoad_11301800 : MonoBehaviour
{
    //路子物体
	public GameObject Ob_Grid;
	private GameObject Ob_temp;
	private AssetBundle _abItemSmallRoad;

    private string[] SpriteName = { "UI_LD_Dian_Red", "UI_LD_Dian_Blue" };

    List<UIRecordItem_11301800> listIterm = new List<UIRecordItem_11301800>();

    //复位动作 创建或者复位一大堆的小灯 条目
    public void ReSet(Game_11301800.BYTE_2[] chRecord, int nRecordLen)
    {
        // The bundle is loaded here as well as in Awake, so ReSet has it even if Awake has not yet
        // run.
        if (!_abItemSmallRoad)
        {
            _abItemSmallRoad = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_SmallRoad.u3d"));
        }


        // The bound is inclusive, so nRecordLen 3 sets items 0 to 3, and chRecord must hold
        // nRecordLen + 1 entries.
        for (int i = 0; i <= nRecordLen; ++i)
        {
            UnityEngine.Debug.Log("0:" + chRecord[i].data[0] + "1:" + chRecord[i].data[1] + "n=" + i + "nRecordLen" + nRecordLen);
                UIRecordItem_11301800 temp;
                temp = GetIterm(i);
                temp.Reset(chRecord[i].data[0], chRecord[i].data[1]);
        }

        // Items past the last set index are hidden and kept for reuse.
        for (int i = nRecordLen + 1; i < listIterm.Count; ++i)
        {
            GetIterm(i).gameObject.SetActive(false);
        }
    }

	//获得条目  当nIndex >= 列表成员个数的时候 自动返回一个新的实例
	public UIRecordItem_11301800 GetIterm(int nIndex)
	{
		if (listIterm.Count > nIndex)
		{
			return listIterm[nIndex];
		}
		return GetNewIterm();
	}

	//唤醒函数
	void Awake()
	{
		if (!_abItemSmallRoad)
		{
            _abItemSmallRoad = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_SmallRoad.u3d"));
		}
	}

	//初始化新的实例
	public UIRecordItem_11301800 GetNewIterm()
	{
		GameObject ob = Instantiate(_abItemSmallRoad.mainAsset) as GameObject;
		ob.transform.parent = Ob_Grid.transform;
		ob.transform.localScale = Vector3.one;
		ob.transform.localPosition = Vector3.one;
		ob.SetActive(true);

        Ob_Grid.GetComponent<UIGrid>().repositionNow = true;

        UIRecordItem_11301800 temp = ob.GetComponent<UIRecordItem_11301800>();
        // Items receive the two sprite names when they are created.
        temp.Init(SpriteName);

		listIterm.Add(temp);

		return temp;
	}

	//窗口关闭事件
	public void OnClosePress()
	{
		//删除条目实例
		for (int i = 0; i < listIterm.Count; i++)
		{
			if (null != listIterm[i])
			{
				GameManager_11301800.Instance.DestroyGameObject(listIterm[i].gameObject);
			}
		}
		//清除数据
		listIterm.Clear();
	}

	//销毁回调
	private void OnDestroy()
	{
		if (_abItemSmallRoad)
		{
			_abItemSmallRoad.Unload(true);
		}
	}
}
