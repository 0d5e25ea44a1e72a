/*
 * Runs the 3D draw tower. It has 24 color panels, and 24 seats (dunzi) that each carry an animal
 * prefab and a UICycle ring. NotyfyUserBet rewinds the previous draw and rebuilds animals and
 * colors from the message. GameOpenPrize spins Turn_Tower and Turn_Dunzi toward angles derived
 * from the prize. Their finish callbacks (OnTowerTurnFinish, OnTurnFinish) start the winning
 * seat's animation, then Update rotates that seat until the clip ends and reports back.
 * GameAccounts plays the rewind and schedules OnCameraBack, which resets the state. nAnimalIndex
 * >= 0 marks a draw still on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 生禽五行翻塔
namespace Game_10905800
{
    public class UITower : MonoBehaviour
    {        
        public UITurnTable Turn_Tower;
        public UITurnTable Turn_Dunzi;
        public GameObject Obj_Camera;

        [HideInInspector]
        public List<GameObject> listDunzi;
        [HideInInspector]
        public List<MeshRenderer> listColorPanel;
        public UILight mLight;
        
        public Material[] listMaterial;
        
        #region ----- 变量 ----需要拆分内存的的变量

        /// <summary>
        /// Filled by LoadTexture and LoadAnimal. ResetAnimal does nothing until Obj_Animal[0] is
        /// loaded.
        /// </summary>
        [HideInInspector]
        public Texture[] mTexture = new Texture[3];
        [HideInInspector]
        public UnityEngine.Object[] Obj_Animal = new GameObject[4];
        private List<GameObject> listAnimal = new List<GameObject>();
        private List<UICycle> listCycle = new List<UICycle>();
        #endregion
		// 结算显示
		private int nPrizeIndex  = -1;   //开奖下标
		private int nColorIndex = -1;  //颜色下标
		private int nAnimalIndex = -1;  //动物下标

		/// <summary>
		/// There is one entry per panel or seat. An ArrayColor value indexes listMaterial, and an
		/// ArrayAnimal value indexes Obj_Animal.
		/// </summary>
		private byte[] ArrayColor = new byte[24];
		private byte[] ArrayAnimal = new byte[24];

		/// <summary>
		/// AnimalSpreed is degrees per second. A positive TotalTurnTime means the winning seat is
		/// rotating in Update.
		/// </summary>
		private float AnimalSpreed = 0.0f;
		private float CurTurnTime = 0.0f;
		private float TotalTurnTime = 0.0f;

        /// <summary>
        /// WaiteTime delays the seat rotation, WaiteEnd is the number of seconds of leave time kept
        /// back from the spin, and TurnTime is the seconds budgeted per full lap.
        /// </summary>
        private float WaiteTime = 0.5f;
        private float WaiteEnd = 6.5f;
        private float TurnTime = 3.5f;

        

       

        #region - 初始化函数

        private void Awake()
        {
            for (int j = 1; j <= 24; j++)
            {
                // Object names are zero-padded to two digits, so j = 3 looks up
                // "SLWH_Tower/Pan03".
                string sTemp = "SLWH_Tower/Pan" + j.ToString().PadLeft(2, '0');
                listColorPanel.Add(GameObject.Find(sTemp).GetComponent<MeshRenderer>());
            }

            for (int i = 1; i <= 24; i++)
            {
                string sTemp = "SLWH_Tower/Dunzi/Dun" + i.ToString().PadLeft(2, '0');
                listDunzi.Add(GameObject.Find(sTemp));
                // A seat's first child carries its UICycle ring, and its second child
                // (GetChild(1)) holds the Animator used at the end of a draw.
                GameObject Cycle = listDunzi[i-1].transform.GetChild(0).gameObject;

                UICycle cycle = Cycle.AddComponent<UICycle>();
                cycle.Init();
                listCycle.Add(cycle);
            }
        }
        public IEnumerator Start()
        {
            
            // The seat table's finish triggers the seat animation, and the tower's finish is only
            // forwarded to the UI manager.
            Turn_Dunzi.SetOnFinished(OnTurnFinish);
            Turn_Tower.SetOnFinished(OnTowerTurnFinish);
            yield return new WaitForEndOfFrame();
        }

        public IEnumerator LoadTexture()
        {
            #region --- 图片资源
            string[] resStrArray = { "Huan_Red", "Huan_Green", "Huan_Yellow" };
            for (int i = 0; i < 3; ++i)
            {                
                // Each bundle is read from the unpacked game file and given one frame. Its main
                // asset is then kept while the bundle itself is unloaded with false, so the loaded
                // texture stays alive.
                AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(10905800u, true,"/Image/Cycle/" + resStrArray[i] + ".u3d"));
                yield return null;
                mTexture[i] = assetBundle.mainAsset as Texture;
                assetBundle.Unload(false);
            }
            #endregion

        }
        public IEnumerator LoadAnimal()
        {
            #region --- 预设资源
            string[] resStrArray = { "Animal_Lion", "Animal_Panda", "Animal_Monkey", "Animal_Rabit" };
            for (int i = 0; i < 4; ++i)
            {
                
                AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(10905800u, true,"/Prefab/NGUI/"+ resStrArray[i] + ".u3d"));
                yield return null;
                Obj_Animal[i] = assetBundle.mainAsset;
                assetBundle.Unload(false);
            }

            // The light's textures load after the four animal prefabs, within the same coroutine.
            yield return StartCoroutine(mLight.LoadTexture());
            #endregion

        }

        //变色
        public IEnumerator SetPanelColor()
        {
            // Panels are recolored from last to first with a 0.01 s pause after each one; a null
            // material skips the panel without pausing.
            for(int i =listColorPanel.Count -1; 0<=i;i--)
            {
                int nIndex = ArrayColor[i];
                if ( null != listMaterial[nIndex] )
                {
                    listColorPanel[i].material = listMaterial[nIndex];
                    yield return new WaitForSeconds(0.01f);//执行完毕循环继续
                }
            }
        }

        //创建动物
        public void ResetAnimal()
        {

            if (null == Obj_Animal[0])
            {
                return;
            }

            for(int i =0; i<listAnimal.Count; i++)
            {
                GameManager_10905800.Instance.DestroyGameObject(listAnimal[i]); 
            }
            listAnimal.Clear();
            for (int i = 0; i < 24; ++i)
            {
                // Seat i receives the prefab chosen by ArrayAnimal[i], placed at a fixed local
                // offset, rotation and scale.
                GameObject AMobj = Instantiate(Obj_Animal[ArrayAnimal[i]]) as GameObject;
                AMobj.transform.parent = listDunzi[i].transform;
				AMobj.transform.localPosition = new Vector3(0f, 0.06f,0.13f);
                AMobj.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
				AMobj.transform.localScale = new Vector3(0.38f, 0.38f, 0.38f);
                AMobj.SetActive(true);
                listAnimal.Add(AMobj);
            }
        }
        #endregion

        // 游戏状态变更消息
		public void NotyfyUserBet(NoteUserBet Note)
		{
            mLight.StopFlash();
            // A draw still on screen is rewound, and nAnimalIndex is cleared so later rewinds are
            // not repeated.
            if ( 0 <= nAnimalIndex )
            {
                Obj_Camera.animation.Play("CameraBack");

                string sName = "PanBack" + (nAnimalIndex + 1);
                listDunzi[nAnimalIndex].animation.Play(sName);
                nAnimalIndex = -1;
            }
            ResetAnimalAndColor(Note.byAnimal,Note.byColor);
            for(int i =0; i<listCycle.Count; i++)
            {
                listCycle[i].Hide();
            }
		}

        //重置塔顶颜色
		public void ResetAnimalAndColor(byte[] byAnimal,byte[] byColor)
		{
            // nCount starts at 1 and counts zero entries, so the reset goes ahead only when at
            // least two entries are non-zero; with 24 entries, 23 zeros give 24 and the reset is
            // skipped.
            int nCount = 1;
            for(int i =0; i<byAnimal.Length;i++)
            {
                if ( 0 == byAnimal[i] )
                {
                    nCount++;
                }
            }

            if ( byAnimal.Length <= nCount )
            {
                return;
            }

            // Array.Copy copies 24 entries, so both byAnimal and byColor must hold at least 24
            // bytes.
            Array.Copy(byAnimal, 0, ArrayAnimal, 0, ArrayAnimal.Length);
            ResetAnimal();

            Array.Copy(byColor, 0,ArrayColor, 0,  ArrayColor.Length);
            StartCoroutine(SetPanelColor());

        }


		// 10秒钟处理//
		public IEnumerator GameOpenPrize1(OpenPrise Prise)
		{
            #region 1.0表盘重置
            // This coroutine version matches GameOpenPrize except that the seat spin starts 0.2 s
            // after the tower spin.
            if ( 0 <= nAnimalIndex )
            {
                Obj_Camera.animation.Play("CameraBack");

                string sName = "PanBack" + (nAnimalIndex + 1);
                listDunzi[nAnimalIndex].animation.Play(sName);
            }
            #endregion


            #region 2.0赋值
            nPrizeIndex = Prise.chPriseIndex;
            nAnimalIndex = Prise.chAnimalIndex;
            nColorIndex = Prise.chColorIndex;

            int RelativeIndex = GetRelativeIndex(nColorIndex, nAnimalIndex);
            #endregion


            #region 3.0开始转动
            // For example, with 20 s left: overtime = 20 - 6.5 = 13.5, nTurn = 3, towertime = 8.5.
            // The tower turns to color*15 - 1080 over 8.5 s, and the seats turn to relative*15 +
            // 1080 over 13.5 s.
            float overtime = Prise.iLeaveTime/1000 - WaiteEnd;
            // A zero duration makes UITurnTable snap to the target and fire its finish callback at
            // once.
            if (overtime <= TurnTime)
            {
                Turn_Tower.Play(0, nColorIndex * 15 - 360);
                Turn_Dunzi.Play(0, RelativeIndex * 15);
            }
            else
            {
                int nTurn = (int)(overtime / TurnTime);
                // Laps are capped at 6.
                if (6 < nTurn)
                {
                    nTurn = 6;
                }
                else if (nTurn <= 0)
                {
                    nTurn = 1;
                }
                // The tower aims to finish 5 s before the seats; when overtime is under 5 s, it
                // uses 70 percent of overtime instead.
                float towertime = overtime - 5f;
                if (towertime < 0)
                {
                    towertime = overtime * 7 / 10.0f;
                }
                Turn_Tower.Play(towertime, nColorIndex * 15 - nTurn * 360);
                yield return new WaitForSeconds(0.2f);
                Turn_Dunzi.Play(overtime, RelativeIndex * 15 + nTurn * 360);

            }
            #endregion

        }

		// 10秒钟处理
		public void GameOpenPrize(OpenPrise Prise)
		{
            #region 1.0表盘重置
            if ( 0 <= nAnimalIndex )
            {
                Obj_Camera.animation.Play("CameraBack");

                string sName = "PanBack" + (nAnimalIndex + 1);
                listDunzi[nAnimalIndex].animation.Play(sName);
            }
            #endregion

            #region 2.0赋值
            nPrizeIndex = Prise.chPriseIndex;
            nAnimalIndex = Prise.chAnimalIndex;
            nColorIndex = Prise.chColorIndex;

            // Each of the 24 ring positions is 15 degrees, so angles are computed as index*15.
            int RelativeIndex = GetRelativeIndex(nColorIndex, nAnimalIndex);
            #endregion


            #region 3.0开始转动
            float overtime = Prise.iLeaveTime/1000 - WaiteEnd;
            if (overtime <= TurnTime)
            {
                Turn_Tower.Play(0, nColorIndex * 15 - 360);
                Turn_Dunzi.Play(0, RelativeIndex * 15);
            }
            else
            {
                int nTurn = (int)(overtime / TurnTime);
                if (6 < nTurn)
                {
                    nTurn = 6;
                }
                else if (nTurn <= 0)
                {
                    nTurn = 1;
                }
                float towertime = overtime - 5f;
                if (towertime < 0)
                {
                    towertime = overtime * 7 / 10.0f;
                }

                Turn_Tower.Play(towertime, nColorIndex * 15 - nTurn * 360);
                Turn_Dunzi.Play(overtime, RelativeIndex * 15 + nTurn * 360);
            }
            #endregion

        }

        //塔顶运动完成 播放盆的动画
        public void OnTurnFinish()
        {
            if (0 <= nAnimalIndex)
            {
                if ( 0 <= nColorIndex )
                {
                    int RelativeIndex = GetRelativeIndex(nColorIndex, nAnimalIndex);
                    //重置 防止在没有计算完成到100%的位置
                    Turn_Tower.Play(-1, nColorIndex * 15 - 360);
                    Turn_Dunzi.Play(-1, RelativeIndex * 15);
                }
                Obj_Camera.animation.Play("Camera");

            	string GameName = "Pan" + (nAnimalIndex + 1);
                Animation Animal = listDunzi[nAnimalIndex].animation;
                if (null != Animal)
                {
                    Animal.Play(GameName);

                    CurTurnTime = 0;
                    TotalTurnTime = Animal.GetClip(GameName).length;
                    // The seat turns from its current y angle to 180 over the clip length minus
                    // WaiteTime; for example, y = 60 with a 2.5 s clip gives 120 / 2 = 60 degrees
                    // per second.
                    AnimalSpreed = (180 - listDunzi[nAnimalIndex].transform.eulerAngles.y)/(TotalTurnTime-WaiteTime);

                }

                // The color comes from the prize index modulo 3 and lights both the lamp and the
                // winning seat's ring.
                int nColor = nPrizeIndex % 3;
                if ( 0 <= nColor )
                {
                    mLight.StartFlash(nColor);
                    listCycle[nAnimalIndex].ShowColor(nColor);
                }
        	}
            // The UI manager is notified even when no draw is active.
            GameUIManager_10905800.Instance.OnTurnFinish();
        }

		public void OnAnimalPlayFinish()
		{

		}

        public void OnTowerTurnFinish()
        {
            GameUIManager_10905800.Instance.OnTowerTurnFinish();
        }
        // 转到指定动物
        public void GameAccounts(GameAccounts Accounts)
        {
			Debug.LogError(" UITower 结算消息到来！");
            // This only acts while a draw is shown. It overwrites the indices from the settlement,
            // snaps both tables, plays the rewind, and invokes OnCameraBack by name after the
            // CameraBack clip length.
            if ( 0 <= nAnimalIndex )
            {
                this.nPrizeIndex = Accounts.chPriseIndex;
                this.nAnimalIndex = Accounts.chAnimalIndex;
                this.nColorIndex = Accounts.chColorIndex;

                if (0 <= nColorIndex)
                {
                    int RelativeIndex = GetRelativeIndex(nColorIndex, nAnimalIndex);
                    //重置 防止在没有计算完成到100%的位置
                    Turn_Tower.Play(-1, nColorIndex * 15 - 360);
                    Turn_Dunzi.Play(-1, RelativeIndex * 15);
                }

                string sName = "PanBack" + (nAnimalIndex + 1);
                listDunzi[nAnimalIndex].animation.Play(sName);
                Obj_Camera.animation.Play("CameraBack");

                float TotalTime = Obj_Camera.animation.GetClip("CameraBack").length;
                Invoke("OnCameraBack", TotalTime);
            }
           
        }

        public void OnCameraBack()
        {
            // This stops the winning animal's Animator, hides its ring and the lamp, then sets all
            // three indices to -1 so the next draw starts clean.
            if (0 <= nAnimalIndex)
            {
                Transform childTransform = listDunzi[nAnimalIndex].transform.GetChild(1);
                if (null != childTransform)
                {
                    Animator ani = childTransform.gameObject.GetComponent<Animator>();
                    if (null != ani)
                    {
                        ani.SetBool("bPlay", false);
                    }
                }
                listCycle[nAnimalIndex].Hide();
                mLight.StopFlash(); 
            }

            nColorIndex = -1;
            nAnimalIndex = -1;
            nPrizeIndex = -1;
        }
        private void Update()
        {
            // The seat stays still for WaiteTime seconds, then rotates each frame. When the clip
            // time runs out, it sets the Animator's bPlay, clears the timers and tells the UI
            // manager.
            if (0 < TotalTurnTime)
            {
                CurTurnTime+= Time.deltaTime;

                if (nAnimalIndex < 0 )
                {
                    TotalTurnTime = 0;
                    Debug.LogError("开奖出错！");
                    return;
                }
                GameObject obj = listDunzi[nAnimalIndex];
                if ( null == obj )
                {
                    TotalTurnTime = 0;
                    Debug.LogError("开奖出错！");
                    return;
                }

                if (CurTurnTime < TotalTurnTime)
                {
                    if (WaiteTime <= CurTurnTime)
                    {
                        obj.transform.Rotate(0, AnimalSpreed * Time.deltaTime, 0);
                    }
                }
                else
                {
                    Transform childTransform = obj.transform.GetChild(1);
                    if ( null != childTransform )
                    {
                        Animator ani = childTransform.gameObject.GetComponent<Animator>();
                        if ( null != ani )
                        {
                            ani.SetBool("bPlay",true);
                        }
                    }
                    CurTurnTime = 0;
                    TotalTurnTime = 0;
                    GameUIManager_10905800.Instance.OnAnimalTurnFinush();
                    Debug.LogError(" 转动结束");
                }
            }
        }

        /// <summary>
        /// Adding 24 keeps the result in 0..23; for example, color 5 and animal 9 give (5 - 9 + 24)
        /// % 24 = 20.
        /// </summary>
        public int GetRelativeIndex(int nColorIndex, int nAnimalIndex)
        {
            return (nColorIndex - nAnimalIndex + 24) % 24;
        }
        public void OnDestroy()
        {
        }
    }
}
