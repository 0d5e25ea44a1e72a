/*
 * Static helpers for NGUI screens. They load and instantiate prefabs under a parent, show, hide
 * and toggle colliders in bulk, find children by name or number, and set label text, sprites and
 * textures. Others lay out items symmetrically around zero, pick distinct random transforms and
 * animate a counting label. The component-specific show/hide helpers all route through
 * SetActiveStatus, and SetBtnState routes through SetClickStatus, which gathers colliders with
 * GetAllComponts. InstantiateGameObject backs LoadResourceMono, and SetText backs
 * SetTimeScrollNum, whose repeating callback writes each intermediate value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using UnityEngine;

namespace TorriZa_Shuihu
{
    public class UICommonHelp : MonoBehaviour
    {
        /// <summary>
        /// One shared generator serves GetRandomListNoRepeat, so successive calls draw from one
        /// sequence instead of reseeding.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();
        #region load datas
        //Load resource
        public static T LoadResourceMono<T>(string path, string uiName, Transform parent, Vector3 scale) where T : MonoBehaviour
        {
            // Returns null when the resource is missing, cannot be instantiated or has no T
            // component. Position and scale are applied here even when InstantiateGameObject
            // reused an existing clone.
            T target = null;
            UnityEngine.Object item = LoadResources<UnityEngine.Object>(path);
            if (item)
            {
                GameObject go = InstantiateGameObject(item, parent);
                if (go)
                {
                    go.name = uiName;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = scale;
                    target = go.GetComponent<T>();
                }
            }
            return target;
        }

        public static T LoadResources<T>(string assetPath) where T : UnityEngine.Object
        {
            // The as cast turns an asset of another type into null, so callers get null both for a
            // missing path and for a type mismatch.
            T ret = Resources.Load(assetPath) as T;
            if (ret == null)
                return null;
            return ret;
        }

        #endregion

        #region  visit components and  set values
        /// <summary>
        /// Null entries are skipped, and each remaining object goes through SetActiveStatus; the
        /// sibling setters below follow the same pattern.
        /// </summary>
        public static void SetPopActiveStatus(bool isActive, params UIPopupList[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UIPopupList item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }

        public static void SetImageActiveStatus(bool isActive, params UITexture[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UITexture item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }

        public static void SetIconActiveStatus(bool isActive, params UISprite[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UISprite item = items[i];
                // Unlike the sibling setters, only the component itself is null-checked here.
                if (null != item)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }

        public static void SetBtnActiveStatus(bool isActive, params UIButton[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UIButton item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }

        public static void SetLblActiveStatus(bool isActive, params UILabel[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UILabel item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }

        public static void SetSldActiveStatus(bool isActive, params UISlider[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                UISlider item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, item.gameObject);
                }
            }
        }



        public static void SetActiveStatus(bool isActive, params GameObject[] gos)
        {

            // A null or empty array does nothing, and null entries are skipped.
            if (gos != null && gos.Length > 0)
            {
                for (int i = 0; i < gos.Length; i++)
                {
                    if (null != gos[i])
                    {
                        if (isActive)
                        {
                            // Activation tests activeInHierarchy, so an object active itself but
                            // under an inactive parent is still passed to NGUITools.SetActive.
                            // Deactivation tests activeSelf, so only objects switched on
                            // themselves are switched off.
                            if (!gos[i].activeInHierarchy)
                            {
                                NGUITools.SetActive(gos[i], true);
                            }
                        }
                        else
                        {
                            if (gos[i].activeSelf)
                            {
                                NGUITools.SetActive(gos[i], false);
                            }
                        }
                    }

                }
            }
        }

        public static void SetClickStatus(bool isEnable, params GameObject[] objs)
        {
            if (objs != null && objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    if (null != objs[i])
                    {
                        // A fresh list per object collects every BoxCollider on it and on all its
                        // descendants, so the whole subtree turns clickable or unclickable
                        // together.
                        BetterList<BoxCollider> list = new BetterList<BoxCollider>();
                        GetAllComponts(objs[i].transform, ref list);
                        for (int j = 0; j < list.size; j++)
                        {
                            list[j].enabled = isEnable;
                        }
                    }

                }
            }
            
        }
        /// <summary>
        /// Walks depth-first, adding the node's own component before each child's subtree in child
        /// order. A null root adds nothing, and only one T per transform is taken.
        /// </summary>
        public static void GetAllComponts<T>(Transform transFather, ref BetterList<T> list) where T : Component
        {
            if (null == transFather)
            {
                return;
            }


            T target = transFather.GetComponent<T>();

            if (target != null)
            {
                list.Add(target);
            }

            for (int i = 0; i < transFather.childCount; i++)
            {
                GetAllComponts(transFather.GetChild(i), ref list);
            }
        }
        #endregion

        #region instantiate match sth.


        /// <summary>
        /// Unless isForceToClone is set, a child already carrying Unity's clone name (e.g.
        /// Coin(Clone) for a prefab Coin) is returned as is, without activating, moving or
        /// rescaling it. Only a fresh clone is activated, parented, centred and scaled. A null
        /// prefab or parent logs an error and returns null.
        /// </summary>
        public static  GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent,Vector3 scale,bool isForceToClone = false)
        {
            if (prefab == null || parent == null)
            {
                Debuger.LogError("prefab or parent is NULL");
                return null;
            }
            GameObject go = null;
            bool isNeedClone = false;
            if (isForceToClone)
            {
                isNeedClone = true;
            }
            else
            {
                Transform item = UICommonHelp.GetChildByName(parent, string.Format("{0}(Clone)", prefab.name));
                if (item == null)
                {
                    isNeedClone = true;
                }
                else
                {
                    go = item.gameObject;
                }
            }

            if (isNeedClone)
            {
                // The as cast yields null when the asset is not a GameObject; the next check
                // reports that case.
                go = UnityEngine.Object.Instantiate(prefab) as GameObject;
                if (go == null)
                {
                    Debuger.LogError("InstantiateGameObject'go is NULL");
                    return null;
                }
                UICommonHelp.SetActiveStatus(true, go);
                // Parenting first and then setting local values places the clone at the parent's
                // origin with the given local scale.
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = scale;
            }
            return go;
        }

        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent)
        {
             // Uses unit scale and allows reuse of an existing clone.
             return  InstantiateGameObject(prefab,parent,Vector3.one,false);
        }

        public static Transform GetChildByName(Transform father, string sonName)
        {
            Transform item = null;
            // An empty name or a null father skips the search. Transform.Find also accepts
            // slash-separated paths, and a miss is logged whenever father is non-null, including
            // the empty-name case.
            if (!string.IsNullOrEmpty(sonName) && father != null)
            {
                item = father.Find(sonName);
            }
            if (item == null && father != null)
            {
                Debuger.Log( "在父对象" + father.name + "下没有找到" + sonName + "的子对象");
            }
            return item;

        }
        #endregion

        /// <summary>
        /// Considers only direct children that are active in the hierarchy, and matches tag as a
        /// substring of the object name, not as a Unity tag. The default empty string returns all
        /// such children, while a null tag reaches Contains and throws.
        /// </summary>
        public static BetterList<GameObject> GetChildrenByTag(Transform father,string tag = "")
        {
            BetterList<GameObject> list = new BetterList<GameObject>();
            if (father != null)
            {
                for (int i = 0; i < father.childCount; i++)
                {
                    Transform item = father.GetChild(i);
                    if (item != null && item.gameObject.activeInHierarchy)
                    {
                        if (tag == string.Empty)
                        {
                            list.Add(item.gameObject);
                        }
                        else
                        {
                            if (item.gameObject.name.Contains(tag))
                            {
                                list.Add(item.gameObject);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the largest child name that parses as an int, or -1 for a null parent or when no
        /// name parses. Example: children named 0, 3 and Bg give 3. Because the start value is -1,
        /// negative names such as -5 never win.
        /// </summary>
        public static int GetChildMaxIndex(GameObject parent)
        {
            int index = -1;
            int tempIndex = 0;
            if (parent != null)
            {
                for (int i = parent.transform.childCount - 1; i >= 0; --i)
                {
                    Transform item = parent.transform.GetChild(i);
                    if (item != null)
                    {
                        if (int.TryParse(item.gameObject.name, out tempIndex))
                        {
                            index = index > tempIndex ? index : tempIndex;
                        }
                    }
                }
            }
            return index;
        }

        public static void AddGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // The copy takes the source's name, dropping Unity's (Clone) suffix, so
                // RemoveGameObject can later find it by son.name.
                GameObject obj = GameObject.Instantiate(son) as GameObject;
                obj.transform.parent = father.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.name = son.name;
                if (!obj.activeInHierarchy)
                {
                    NGUITools.SetActiveSelf(obj, true);
                }
            }
        }

        public static void RemoveGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // The lookup is by name only, so with several same-named children only the one
                // Find returns is removed.
                Transform item = father.transform.FindChild(son.name);
                if (item != null)
                {
                    // Destroy takes effect at the end of the frame, so the rename stops lookups by
                    // the old name later in the same frame from returning the doomed object.
                    item.gameObject.name += "del";
                    GameObject.Destroy(item.gameObject);
                }
            }
        }

        public static void SetFocus(GameObject go, GameObject focus, Vector3 pos)
        {
            // The focus marker is activated even when go is null, and is moved under go at pos
            // with unit scale only when both are present.
            if (focus != null && !focus.activeInHierarchy)
            {
                NGUITools.SetActiveSelf(focus, true);
            }
            if (go != null && focus != null)
            {
                focus.transform.parent = go.transform;
                focus.transform.localPosition = pos;
                focus.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Works like the overload above, with the position fixed at the parent's origin.
        /// </summary>
        public static void SetFocus(GameObject parent, GameObject focus)
        {
            if (focus != null && !focus.activeInHierarchy)
            {
                NGUITools.SetActiveSelf(focus, true);
            }
            if (parent != null && focus != null)
            {
                focus.transform.parent = parent.transform;
                focus.transform.localPosition = Vector3.zero;
                focus.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Forward play resets every gathered clip state to its start at +speed. Reverse play puts
        /// each state at its end with negated speed, so speed 2 becomes -2 and runs back toward the
        /// start. These states are only configured here; this method does not start playback.
        /// </summary>
        public static void PlayAnimation(Transform go, float speed, bool isForward = true)
        {
            List<AnimationState> aniList = new List<AnimationState>();
            GetAllAnimationState(go, ref aniList);
            for (int i = 0; i < aniList.Count; ++i)
            {
                if (isForward)
                {
                    aniList[i].normalizedTime = 0f;
                    aniList[i].speed = 1f * speed;
                }
                else
                {
                    aniList[i].normalizedTime = 1f;
                    aniList[i].speed = -1 * speed;
                }
            }
        }

        public static void GetAllAnimationState(Transform trans, ref List<AnimationState> list)
        {
            if (null == trans)
            {
                return;
            }

            Animation ani = trans.GetComponent<Animation>();
            if (ani != null)
            {
                // Only the state of each Animation's default clip is gathered, looked up by that
                // clip's name; other clips on the same component are ignored.
                AnimationState aniS = ani[ani.clip.name];
                list.Add(aniS);
            }

            for (int i = 0; i < trans.childCount; i++)
            {
                GetAllAnimationState(trans.GetChild(i), ref list);
            }
        }

        /// <summary>
        /// With isHaveColor, everything up to and including the first ] is cut, so [ff0000]100
        /// gives 100; any later bracket tags stay in the result.
        /// </summary>
        public static string GetText(UILabel target, bool isHaveColor = false)
        {
            string ret = target.text;
            if (!string.IsNullOrEmpty(ret) && isHaveColor)
            {
                int index = ret.IndexOf("]", 0);
                if (index >= 0)
                {
                    ret = ret.Substring(index + 1, ret.Length - index - 1);
                }
            }
            return ret;
        }
        #region set sth
        public static UILabel SetText(Transform item, string textTitle, object text, string color16 = "", int fontSize = 18)
        {
            // Returns null when the named child or its UILabel is missing; otherwise the label is
            // filled through the overload below.
            Transform title = item.FindChild(textTitle);

            if (null == title) return null;

            UILabel lbl = title.GetComponent<UILabel>();

            if (null == lbl) return null;

            SetText(lbl, text, color16, fontSize);

            return lbl;
        }

        public static void SetText(UILabel lbl, object value, string color16 = "", int fontSize = 18)
        {
            if (lbl != null)
            {
                // The label is shown even when value is null, and in that case its text, size and
                // colour are left as they were.
                NGUITools.SetActive(lbl.gameObject, true);

                if (value != null)
                {
                    string str = Convert.ToString(value);
                    // Turns the two-character sequence backslash-n, as it appears in stored text,
                    // into a real line break.
                    lbl.text = str.Replace("\\n", "\n");
                    lbl.fontSize = fontSize;
                    CommonHelp.SetWidgetColorBy16(lbl, color16);
                }

            }
            else
            {
                Debuger.LogError("lbl is null !");
            }
        }
        #region  嵌套图集

        /// <summary>
        /// Uses the same lookup pattern as SetText and returns null when the named child or its
        /// UISprite is missing.
        /// </summary>
        public static UISprite SetIcon(Transform father,
                                       string iconTitle,
                                       UIAtlas atlas,
                                       string spriteName,
                                       bool isMakePixelPerfect = true)
        {
            Transform title = father.FindChild(iconTitle);

            if (null == title) return null;

            UISprite sp = title.GetComponent<UISprite>();

            if (null == sp) return null;

            SetIcon(sp, atlas, spriteName, isMakePixelPerfect);

            return sp;
        }
       


        /// <summary>
        /// Shows the sprite and swaps both its atlas and its sprite name; by default
        /// MakePixelPerfect then resizes it to the sprite's native size.
        /// </summary>
        public static void SetIcon(UISprite icon,
                                   UIAtlas atlas,
                                   string spriteName,
                                   bool isMakePixelPerfect = true)
        {
            if (null != icon)
            {
                NGUITools.SetActive(icon.gameObject, true);

                icon.atlas = atlas;
                icon.spriteName = spriteName;

                if (isMakePixelPerfect)
                {
                    icon.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("icon is null !");
            }
        }
        #endregion
        #region  单图 文件夹

        /// <summary>
        /// Unlike the atlas overload, this keeps the current atlas and does not activate the
        /// sprite, so a hidden sprite stays hidden.
        /// </summary>
        public static void SetIcon(UISprite icon,
                                  string spriteName,
                                  bool isMakePixelPerfect = true)
        {
            if (null != icon)
            {
                icon.spriteName = spriteName;

                if (isMakePixelPerfect)
                {
                    icon.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("icon is null !");
            }
        }
        #endregion

        #region set image
        /// <summary>
        /// 设置image，path以Resource目录为基准
        /// </summary>
        /// <param name="father"></param>
        /// <param name="imageTitle"></param>
        /// <param name="path">  Resource目录</param>
        /// <param name="imageName"></param>
       
        public static UITexture SetImage(Transform father,
                                         string imageTitle,
                                         string path,
                                         string imageName,
                                         bool isMakePixelPerfect=true)
        {
            Transform title = father.FindChild(imageTitle);

            if (null == title) return null;

            UITexture tex = title.GetComponent<UITexture>();

            if (null == tex) return null;

            SetImage(tex, path, imageName,isMakePixelPerfect);

            return tex;
        }
        /// <summary>
        /// 设置image，path以Resource目录为基准
        /// </summary>
        /// <param name="image"></param>
        /// <param name="path">  Resource目录</param>
        /// <param name="imageName"></param>

        public static void SetImage(UITexture image,
                                    string path,
                                    string imageName,
                                    bool isMakePixelPerfect=true)
        {
            if (null != image)
            {
                NGUITools.SetActive(image.gameObject, true);

                // path and imageName are joined with no separator, so path must end in a slash:
                // UI/Icons/ plus gold loads UI/Icons/gold. A miss leaves mainTexture null.
                image.mainTexture = Resources.Load<Texture2D>(path + imageName);

                if (isMakePixelPerfect)
                {
                    image.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("image is null !");
            }
        }
        #endregion
        public static void SnapWidget(UIWidget wid)
        {
            if (wid != null)
            {
                wid.MakePixelPerfect();
            }
        }
        #endregion

        #region physic
        /// <summary>
        /// Casts a ray from Camera.main through the screen point and returns the object of the
        /// nearest collider hit, or null when nothing is hit. It relies on a camera tagged as the
        /// main camera.
        /// </summary>
        public static GameObject GetPickGameObject(Vector2 screenPos)
        {
            Ray ray = Camera.main.ScreenPointToRay(screenPos);//将屏幕点转化为射线  
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))//  发射射线检测是否击中碰撞体  
            {
                return hit.collider.gameObject;//获取碰撞体身上的物体  
            }
            return null;
        }
        #endregion

        #region btn
        /// <summary>
        /// Each entry is converted to int by Convert.ChangeType and used as an index into objs, so
        /// a value of 2 picks objs[2]. A null or empty list gives an empty array, and an index past
        /// the end of objs throws.
        /// </summary>
        public static GameObject[] GetEnumGameObject<T>(GameObject[] objs, BetterList<T> enumIndexList)
        {
            BetterList<GameObject> ret = new BetterList<GameObject>();
            if (enumIndexList != null && enumIndexList.size > 0)
            {
                for (int i = 0; i < enumIndexList.size; i++)
                {
                    T temp = enumIndexList[i];
                    ret.Add(objs[(int)Convert.ChangeType(temp, (typeof(int)))]);
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Besides the visual state, Normal re-enables and Disabled disables every BoxCollider
        /// under the button; any other state changes only the look.
        /// </summary>
        public static void SetBtnState(UIButtonColor.State state, params UIButton[] btns)
        {
            for (int i = 0; i < btns.Length; i++)
            {
                UIButton item = btns[i];
                if (item != null)
                {
                    item.SetState(state, true);
                    switch (state)
                    {
                        case UIButtonColor.State.Normal:
                            {
                                SetClickStatus(true, item.gameObject);
                            } break;
                        case UIButtonColor.State.Disabled:
                            {
                                SetClickStatus(false, item.gameObject);
                            } break;
                    }
                }

            }
        }

        /// <summary>
        /// Hides every item, then shows the first showNum (capped at goes.Length) spaced offset
        /// apart and centred on x = 0. With an odd count the first item sits at 0. The rest are
        /// placed in pairs from the outside in, the first of each pair at +curOffset and the second
        /// at -curOffset.
        /// </summary>
        public static void SnapItemsX(int showNum, int offset, params GameObject[] goes)
        {
            SetActiveStatus(false, goes);
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] tempGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; i++)
                {
                    tempGoes[i] = goes[i];
                }
                // Example with showNum 4 and offset 100: curOffset becomes 300 / 2 = 150, so items
                // 0 and 1 go to 150 and -150, and items 2 and 3 go to 50 and -50. With showNum 3,
                // curOffset is 100: item 0 goes to 0, and items 1 and 2 go to 100 and -100.
                int curOffset = (showNum - 1) * offset;
                int upNum = -1;
                int goesIndex = 0;

                if (showNum % 2 == 0)
                {
                    upNum = showNum;
                    goesIndex = 0;
                }
                else
                {
                    upNum = showNum - 1;
                    Vector3 scPos = goes[0].transform.localPosition;
                    scPos.x = 0;
                    goes[0].transform.localPosition = scPos;
                    goesIndex = 1;
                }
                curOffset = curOffset / 2;
                for (int i = 0; i < upNum / 2; i++)
                {
                    // A pair is placed only while curOffset is at least half a step; for the
                    // values traced above this holds on every pass.
                    if (curOffset - offset / 2 >= 0)
                    {
                        Vector3 posLeft = goes[goesIndex].transform.localPosition;
                        posLeft.x = curOffset;
                        goes[goesIndex].transform.localPosition = posLeft;

                        Vector3 posRight = goes[goesIndex + 1].transform.localPosition;
                        posRight.x = -curOffset;
                        goes[goesIndex + 1].transform.localPosition = posRight;

                        goesIndex += 2;
                        curOffset -= offset;
                    }
                }

                // Only the first showNum items are switched back on; the others stay hidden from
                // the first step.
                SetActiveStatus(true, tempGoes);
            }

        }
        /// <summary>
        /// Uses the same layout as SnapItemsX along y: the first of each pair goes to +curOffset
        /// and the second to -curOffset, with an odd leading item at y = 0.
        /// </summary>
        public static void SnapItemsY(int showNum, int offset, params GameObject[] goes)
        {
            SetActiveStatus(false, goes);
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] tempGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; i++)
                {
                    tempGoes[i] = goes[i];
                }
                int curOffset = (showNum - 1) * offset;
                int upNum = -1;
                int goesIndex = 0;

                if (showNum % 2 == 0)
                {
                    upNum = showNum;
                    goesIndex = 0;
                }
                else
                {
                    upNum = showNum - 1;
                    Vector3 scPos = goes[0].transform.localPosition;
                    scPos.y = 0;
                    goes[0].transform.localPosition = scPos;
                    goesIndex = 1;
                }
                curOffset = curOffset / 2;
                for (int i = 0; i < upNum / 2; i++)
                {
                    if (curOffset - offset / 2 >= 0)
                    {
                        Vector3 posLeft = goes[goesIndex].transform.localPosition;
                        posLeft.y = curOffset;
                        goes[goesIndex].transform.localPosition = posLeft;

                        Vector3 posRight = goes[goesIndex + 1].transform.localPosition;
                        posRight.y = -curOffset;
                        goes[goesIndex + 1].transform.localPosition = posRight;

                        goesIndex += 2;
                        curOffset -= offset;
                    }
                }

                SetActiveStatus(true, tempGoes);
            }

        }
        #endregion

        /// <summary>
        /// Runs a partial Fisher-Yates shuffle from the end of the array. Step i picks a random
        /// element from the unpicked front part, swaps it into slot length - i - 1 and takes it, so
        /// nothing is picked twice and sourceArray is reordered in place. Example, length 5 and
        /// count 2: the first pick comes from indexes 0 to 4 and moves to 4, the second from 0 to 3
        /// and moves to 3. If count exceeds the length, an error is logged and an all-null array of
        /// size count is returned.
        /// </summary>
        public static Transform[] GetRandomListNoRepeat(Transform[] sourceArray, int count)
        {
            Transform[] targetArray = new Transform[count];
            if (count > sourceArray.Length)
            {
                UnityEngine.Debug.LogError("out of rang");
                return targetArray;
            }
            int upNum = sourceArray.Length;
            for (int i = 0; i < upNum; i++)
            {
                if (i >= count)
                {
                    break;
                }
                int randomIndex = GlobalRandom.Next(0, upNum - i);
                int lastIndex = upNum - i - 1;
                Transform curValue = sourceArray[randomIndex];
                sourceArray[randomIndex] = sourceArray[lastIndex];
                sourceArray[lastIndex] = curValue;
                targetArray[i] = curValue;
            }
            return targetArray;
        }

        /// <summary>
        /// Counts the label from from to to in fixed integer steps with a RepeatCallback, which is
        /// added to the label when absent. It ends by writing exactly to and then calls
        /// onFinishScroll.
        /// </summary>
        public static void SetTimeScrollNum(UILabel lbl, int time, long from, long to, int fontSize = 18, int fps = 60, EventDelegate.Callback onFinishScroll = null)
        {
            RepeatCallback script = lbl.GetComponent<RepeatCallback>();
            if (script == null)
            {
                script = lbl.gameObject.AddComponent<RepeatCallback>();
            }
            if (script)
            {
                // The step per tick is the distance divided by time and then by fps, in integer
                // division. Example: 0 to 6000 with time 2 and fps 60 gives 3000 / 60 = 50. A time
                // of 0 throws DivideByZeroException.
                long mnScoreUpdateSpeed = ((to - from) / time) / fps;

                // Steps smaller than 1 would never move the value, so they become 1 or -1 toward
                // the target. When from equals to, the step is +1 and the count finishes on the
                // first tick.
                if (Mathf.Abs(mnScoreUpdateSpeed) < 1)
                {
                    mnScoreUpdateSpeed = from > to ? -1 : 1;
                }

                Debug.Log("mnScoreUpdateSpeed1=" + mnScoreUpdateSpeed);
                script.RegRepeatCallback(
                    () =>
                    {
                        // The lambda captures from, so every tick advances the same variable.
                        from += mnScoreUpdateSpeed;

                        if (mnScoreUpdateSpeed > 0)
                        {
                            // Finishing requires from to pass beyond to, and a value equal to to
                            // is only shown. Example with step 50 from 0 to 120: ticks show 50 and
                            // 100, then the overshoot to 150 stops the callback and writes 120.
                            if (from > to)
                            {
                                script.CancelExcute();

                                UICommonHelp.SetText(lbl, to, "", fontSize);
                                if (onFinishScroll != null) { onFinishScroll(); }
                                System.GC.Collect();
                            }
                            else
                            {
                                UICommonHelp.SetText(lbl, from, "", fontSize);
                            }
                        }
                        else //<0
                        {
                            if (from < to)
                            {
                                script.CancelExcute();

                                UICommonHelp.SetText(lbl, to, "", fontSize);
                                if (onFinishScroll != null) { onFinishScroll(); }
                                System.GC.Collect();
                            }
                            else
                            {
                                UICommonHelp.SetText(lbl, from, "", fontSize);
                            }
                        }
                    }, 0.5f, 1f / fps
                    );
                // Starts the registered callback, which stops itself through CancelExcute once the
                // target is passed.
                script.Excute();
            }
        }
    }
}
