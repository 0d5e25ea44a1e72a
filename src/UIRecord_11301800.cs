/*
 * Lays out a record as a grid of items, one for each group of six bytes, reusing items created
 * from an asset bundle that Awake loads. ReSet gives each item its slice of the byte array and
 * hides any items beyond the current count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Timers;

public class UIRecord_11301800 : MonoBehaviour
{
	public GameObject Ob_Grid;
	private GameObject Ob_temp;
	private AssetBundle _abItemLDBig;

    private string[] SpriteName = { "UI_Game_LZ_G", "UI_Game_LZ_H", "UI_Game_LZ_Q" };

    List<UIRecordItem_11301800> listIterm = new List<UIRecordItem_11301800>();

    //复位动作 创建或者复位一大堆的小灯 条目
    public void ReSet(byte[] chRecord, int nRecordLen)
    {
        // The item count is nRecordLen / 6 + 1 because the loop includes nGirdSize: nRecordLen 14
        // gives items at offsets 0, 6 and 12, and nRecordLen 12 also gives three, the last at
        // offset 12.
        int nGirdSize = nRecordLen / 6;

        for (int i = 0; i <= nGirdSize; ++i)
        {
                UIRecordItem_11301800 temp;
                temp = GetIterm(i);
                temp.Reset(chRecord, 6 * i, 6);
                temp.gameObject.SetActive(true);
        }

        for (int i = nGirdSize + 1; i < listIterm.Count; ++i)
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
		if (!_abItemLDBig)
		{
            _abItemLDBig = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_ItemLDBig.u3d"));
		}
	}

	//初始化新的实例
	public UIRecordItem_11301800 GetNewIterm()
	{
        GameObject ob = Instantiate(_abItemLDBig.mainAsset) as GameObject;
		ob.transform.parent = Ob_Grid.transform;
		ob.transform.localScale = Vector3.one;
		ob.transform.localPosition = Vector3.one;
		ob.SetActive(true);

        UIRecordItem_11301800 temp = ob.GetComponent<UIRecordItem_11301800>();
        // Each item is given the three sprite names when created, before it is stored for reuse.
        temp.Init(SpriteName);

		listIterm.Add(temp);
        Ob_Grid.GetComponent<UIGrid>().repositionNow = true;
		return temp;
	}

	//销毁回调
	private void OnDestroy()
	{
		if (_abItemLDBig)
		{
			_abItemLDBig.Unload(true);
		}
	}
}
