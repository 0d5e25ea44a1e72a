/*
 * Runs a test of one fish formation. Start fills in the room and config data that the game
 * managers read. Update then waits each frame until FishManager reports its assets loaded, loads
 * formation YuZhenIndex and starts the scene-change coroutine for SceneIndex.
 */
using UnityEngine;

namespace Game_42000116
{
				/// <summary>
				/// 鱼阵测试：资源加载完成后加载指定鱼阵并切换场景
				/// </summary>
				public class TestYuZhen_42000116 : MonoBehaviour
				{
								public int SceneIndex;

								private bool _isStarted;

								public int YuZhenIndex = 1;

								void Start()
								{
												GameManager.Instance.CurrentRoomInfo = new RoomInfo();
												GameManager.Instance.CurrentRoomInfo.uNameID = 42000116u;
												GameManager_42000116.Instance.ConfigData = default(CMD_S_CONFIG_INFO);
												GameManager_42000116.Instance.ConfigData.iClientNotOperateTipTimes = 9999;
												GameManager_42000116.Instance.HasReceiveConfigData = true;
												GameUIManager_42000116.Instance.MyPlayerGroup = GameUIManager_42000116.Instance.PlayerGroups[0];
								}

								void Update()
								{
												if (_isStarted)
												{
																return;
												}

												if (!FishManager_42000116.Instance.IsAssetInitComplete)
												{
																return;
												}

												GameManager_42000116.Instance.LoadFishXml2(YuZhenIndex);
												StartCoroutine(GameUIManager_42000116.Instance.ChangeSence(SceneIndex, null));
												// The flag makes the load and the scene change
												// happen only once, because later frames return at
												// the top.
												_isStarted = true;
								}
				}
}
