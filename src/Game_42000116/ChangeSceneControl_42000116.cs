/*
 * Manages four scene backgrounds and the transition overlay. LoadSceneBG fills a slot from an
 * asset bundle but leaves the object inactive. ShowSceneBg then activates the chosen slot, waiting
 * if it is still loading, and destroys every other slot along with its bundle. ChangeSceneStart
 * and ChangeSceneEnd wrap a transition with fades and a per-scene shadow tween. ChangeSceneBoss
 * restarts the current background and holds the Jiesuan state for five seconds before switching to
 * Boss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_42000116
{
	public class ChangeSceneControl_42000116 : MonoBehaviour
	{
		/// <summary>
		/// One slot per background index 0–3, where null means not loaded. The bundle at the same
		/// index is kept so it can be unloaded together with its object.
		/// </summary>
		private List<GameObject> _bgList = new List<GameObject>() { null, null, null, null };
		private List<AssetBundle> _bgAssetBundleList = new List<AssetBundle>() { null, null, null, null };
		
		public List<TweenPosition> ImageTextTPList;
		
		public Transform BG_Group_Trans;
		
		public GameObject changeScene;
		
		public TweenAlpha waveTA;
		public TweenAlpha imageTextTA;
		
		public TweenPosition ShadowBWXTP;
		public TweenPosition ShadowBZYTP;
		public TweenPosition ShadowJETP;
		public TweenPosition ShadowJETP2;
		
		void Start()
		{
		}
		
		void Update()
		{
		}
		
		/// <summary>
		/// Every index other than bgIndex is destroyed, so an index outside 0–3 clears all slots.
		/// </summary>
		public void ShowSceneBg(int bgIndex)
		{
			int count = _bgList.Count;
			for (int i = 0; i < count; i++)
			{
				if (i == bgIndex)
				{
					StartCoroutine(ShowOneSceneBg(i));
				}
				else
				{
					DestroyOneSceneBG(i);
				}
			}
		}
		
		/// <summary>
		/// Checks once per frame until LoadSceneBG has filled the slot, and keeps waiting until it
		/// does.
		/// </summary>
		IEnumerator ShowOneSceneBg(int bgIndex)
		{
			while (true)
			{
				if (_bgList[bgIndex])
					break;
				
				yield return null;
			}
			
			_bgList[bgIndex].SetActive(true);
		}
		
		//Boss场景出现
		public void ChangeSceneBoss(int bgIndex)
		{
			//改变场景
			_bgList[bgIndex].SetActive(false);
			// Turning the object off and on fires OnDisable and OnEnable on its components, which
			// restarts their animations. This happens before the state change below, so those
			// components still see the previous state.
			_bgList[bgIndex].SetActive(true);
			
			//Boss来袭 提示
			Transform bossTipTrans = Instantiate(GamePoolManager_42000116.Instance.BossAttackTipPrefab) as Transform;
			bossTipTrans.parent = transform;
			bossTipTrans.localScale = Vector3.one;
			bossTipTrans.GetComponent<UISprite>().spriteName = "MissionBoss" + bgIndex;
			
			Destroy(bossTipTrans.gameObject, 10);
			
			// Jiesuan blocks bullet hits and homing. ChangeGameStateToBoss switches to Boss after
			// 5 s, while the tip stays for 10 s.
			GameManager_42000116.Instance.CurrentGameState = GameState_42000116.GameState_Jiesuan;
			Invoke("ChangeGameStateToBoss", 5);
		}
		
		private void ChangeGameStateToBoss()
		{
			GameManager_42000116.Instance.CurrentGameState = GameState_42000116.GameState_Boss;
		}
		
		//场景转换开始时
		public void ChangeSceneStart(int bgIndex)
		{
			changeScene.SetActive(true);
			waveTA.PlayForward();
			// During a FishCompetition transition only the wave plays. Otherwise the image text
			// slides in and one shadow tween plays for the new scene, with none for index 2.
			if (GameUIManager_42000116.Instance.ChangeSceneOverState != GameState_42000116.GameState_FishCompetition)
			{
				imageTextTA.gameObject.SetActive(true);
				imageTextTA.PlayForward();
				int count = ImageTextTPList.Count;
				for (int i = 0; i < count; i++)
				{
					ImageTextTPList[i].ResetToBeginning();
					ImageTextTPList[i].PlayForward();
				}
				ShadowBWXTP.gameObject.SetActive(false);
				ShadowBZYTP.gameObject.SetActive(false);
				ShadowJETP.transform.parent.gameObject.SetActive(false);
				switch (bgIndex)
				{
					case 0:
						ShadowJETP.transform.parent.gameObject.SetActive(true);
						ShadowJETP.ResetToBeginning();
						ShadowJETP.PlayForward();
						ShadowJETP2.ResetToBeginning();
						ShadowJETP2.PlayForward();
						break;
					case 1:
						ShadowBWXTP.gameObject.SetActive(true);
						ShadowBWXTP.ResetToBeginning();
						ShadowBWXTP.PlayForward();
						break;
					case 2:
						break;
					case 3:
						ShadowBZYTP.gameObject.SetActive(true);
						ShadowBZYTP.ResetToBeginning();
						ShadowBZYTP.PlayForward();
						break;
				}
			}
			else
			{
				imageTextTA.gameObject.SetActive(false);
				ShadowBWXTP.gameObject.SetActive(false);
				ShadowBZYTP.gameObject.SetActive(false);
				ShadowJETP.transform.parent.gameObject.SetActive(false);
			}
		}
		//场景转换结束后
		public void ChangeSceneEnd(int bgIndex)
		{
			// Backgrounds are swapped while the wave fades out, and the overlay itself is hidden
			// ten seconds later.
			ShowSceneBg(bgIndex);
			
			waveTA.PlayReverse();
			if (GameUIManager_42000116.Instance.ChangeSceneOverState != GameState_42000116.GameState_FishCompetition)
			{
				imageTextTA.PlayReverse();
			}
			
			Invoke("ChangeSceneActiveFalse", 10);
		}
		
		void ChangeSceneActiveFalse()
		{
			changeScene.SetActive(false);
		}
		
		public IEnumerator LoadSceneBG(int bgIndex)
		{
			// A slot that is already loaded is only deactivated, leaving it for ShowSceneBg to
			// reveal.
			if (_bgList[bgIndex])
			{
				_bgList[bgIndex].SetActive(false);
				yield break;
			}
			
			// The bundle is built from bytes unpacked for /Prefab/Game/SceneBG<index>.u3d, and the
			// object inside it is named SceneBG<index>.
			AssetBundleCreateRequest assetRequest = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(42000116, false, "/Prefab/Game/SceneBG" + bgIndex + ".u3d"));
			yield return assetRequest;
			
			AssetBundle assetBundle = assetRequest.assetBundle;
			GameObject mygo = Instantiate(assetBundle.Load("SceneBG" + bgIndex)) as GameObject;
			mygo.transform.parent = BG_Group_Trans;
			mygo.transform.localPosition = new Vector3((bgIndex == 1 ? -588 : 0), 0, 500);
			mygo.transform.localScale = Vector3.one;
			mygo.SetActive(false);
			_bgList[bgIndex] = mygo;
			_bgAssetBundleList[bgIndex] = assetBundle;
		}
		
		private void DestroyOneSceneBG(int bgIndex)
		{
			if (_bgList[bgIndex])
			{
				Destroy(_bgList[bgIndex]);
				_bgList[bgIndex] = null;
			}
			
			if (_bgAssetBundleList[bgIndex])
			{
				// Unload(true) also destroys objects loaded from the bundle.
				_bgAssetBundleList[bgIndex].Unload(true);
				_bgAssetBundleList[bgIndex] = null;
			}
		}
		
		/// <summary>
		/// Releases all four slots and their bundles when this component is destroyed.
		/// </summary>
		void OnDestroy()
		{
			int count = _bgList.Count;
			for (int i = 0; i < count; i++)
			{
				DestroyOneSceneBG(i);
			}
		}
	}
}
