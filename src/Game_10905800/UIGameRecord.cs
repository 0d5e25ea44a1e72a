/*
 * Shows the round history as a horizontally scrolling row of UILDIterm cells inside a clipped
 * UIPanel. Init replaces the whole history. InsertRecordIterm appends one record, trims so the
 * list holds at most 100 afterwards, and snaps the view back to its starting position.
 * UpdateRecord reuses cells by index and instantiates more from Obj_Iterm when the data outgrows
 * them; only the last record is marked. The left and right buttons shift Obj_Pos by one cell width
 * and keep the panel's clipOffset equal to the negated x, so the clipped window follows the row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_10905800
{
	// 游戏记录
	public class UIGameRecord : MonoBehaviour
	{
		// 左点击
		public UIButton UIBtn_Left;
		// 右点击
		public UIButton UIBtn_Right;
		// 网格
		public GameObject UIGird_1;
		// 位置对象
		public GameObject Obj_Pos;
		// 对象
		public GameObject Obj_Iterm;
		private List<UILDIterm> listLDIterm = new List<UILDIterm>();
		private List<RecordIterm> listLDData = new List<RecordIterm>();
		/// <summary>
		/// World position of Obj_Pos captured in Start; InsertRecordIterm restores it.
		/// </summary>
		private Vector3 mViewPos;
		/// <summary>
		/// Cell spacing, measured once from the first two cells and 0 until then. mShowNum is how
		/// many cells fit between the two buttons.
		/// </summary>
		private float mDistane = 0.0f;
		private int mShowNum = 0;

		void Start()
		{
			EventDelegate.Set(UIBtn_Left.onClick, new EventDelegate.Callback(OnBtnLeftBtnPress));
			EventDelegate.Set(UIBtn_Right.onClick, new EventDelegate.Callback(OnBtnRightBtnPress));
			mViewPos = Obj_Pos.transform.position;
		}

		/// <summary>
		/// 更新
		/// </summary>
		public void Init(List<RecordIterm> listLD)
		{
			ClearLDIterm();
			listLDData.Clear();
			listLDData.AddRange(listLD);
			UpdateRecord();
		}
		
		/// <summary>
		/// 获取游戏记录项
		/// </summary>
		UILDIterm GetLDItermObj(int nIndex)
		{
			// 判断是否存在
			if(nIndex < listLDIterm.Count)
			{
				return listLDIterm[nIndex];
			}
			else
			{
				// New cells are never removed here; only ClearLDIterm destroys them.
				GameObject obj = Instantiate(Obj_Iterm) as GameObject;
				obj.name = ("iterm" + nIndex);
				obj.SetActive(true);
				
				// 设置父节点
				obj.transform.parent = UIGird_1.transform;
				obj.transform.position = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				// Laying out the grid at once gives new cells their local positions, which the
				// spacing measurement depends on.
				UIGird_1.GetComponent<UIGrid>().Reposition();

				// 获取对象
				UILDIterm theObj = obj.GetComponent<UILDIterm>();
				listLDIterm.Add(theObj);
				return theObj;
			}
		}

		/// <summary>
		/// 加入一条新记数
		/// </summary>
		/// <param name="iterm">记录项.</param>
		public void InsertRecordIterm(RecordIterm iterm)
		{
			// With 100 stored records, one is removed, leaving 99, and the append brings the list
			// back to 100.
			while(100 <= listLDData.Count)
			{
				listLDData.RemoveAt(0);
			}

			listLDData.Add(iterm);

			// 复位
			Obj_Pos.transform.position = mViewPos;
			Obj_Pos.GetComponent<UIPanel>().clipOffset = new Vector2(-(Obj_Pos.transform.position.x), 0f);
			UpdateRecord();
		}

		public void UpdateRecord()
		{
			// 更新
			for(int i = 0; i < listLDData.Count; i++)
			{
				GetLDItermObj(i).Init(listLDData[i], (i == (listLDData.Count - 1)));
			}

			// Measured only once, and only after more than two cells exist. For example, buttons
			// 600 apart with spacing 80 give mShowNum 7.
			if(0 >= mDistane)
			{
				if(2 < listLDIterm.Count)
				{
					float nDis = UIBtn_Right.gameObject.transform.localPosition.x - UIBtn_Left.gameObject.transform.localPosition.x;
					mDistane = listLDIterm[1].transform.localPosition.x - listLDIterm[0].transform.localPosition.x;
					mShowNum = (int)(nDis / mDistane);
				}
			}
		}
		
		void OnBtnLeftBtnPress()
		{
			// 计算当前位置
			Vector3 cPos = Obj_Pos.transform.localPosition;

			// Example: 10 cells, mShowNum 7, spacing 80. nDisNum is 3 and the limit is -200, so x
			// steps 0, -80, -160, -240 and then stops.
			int nDisNum = (listLDIterm.Count - mShowNum);
			// 不能移动
			if(0 >= nDisNum) return;
			if(cPos.x <= -(nDisNum) * mDistane + mDistane / 2) return;
			
			cPos.x = cPos.x - mDistane;
			Obj_Pos.transform.localPosition = cPos;
			Obj_Pos.GetComponent<UIPanel>().clipOffset = new Vector2(-(cPos.x), 0f);
		}

		void OnBtnRightBtnPress()
		{

			Vector3 cPos = Obj_Pos.transform.localPosition;
			// Scrolling right stops once x is within half a cell of local 0.
			if(0 <= cPos.x + mDistane / 2) return;
			cPos.x = cPos.x + mDistane;
			Obj_Pos.transform.localPosition = cPos;
			Obj_Pos.GetComponent<UIPanel>().clipOffset = new Vector2(-(cPos.x), 0f);
		}

		/// <summary>
		/// 清除提示
		/// </summary>
		public void ClearLDIterm()
		{
			for(int i = 0; i < listLDIterm.Count; i++)
			{
				// Cells are destroyed through the game manager, and the list is emptied so indexes
				// start again at 0.
				GameManager_10905800.Instance.DestroyGameObject(listLDIterm[i].gameObject);
			}
			listLDIterm.Clear();
		}

		// 删除
		public void DestroyGameObj()
		{
			ClearLDIterm();
			GameManager_10905800.Instance.DestroyGameObject(gameObject);
		}
	}
}
