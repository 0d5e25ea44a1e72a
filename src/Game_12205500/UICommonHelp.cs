/*
 * Static NGUI helpers shared by the game's panels. Prefabs are loaded from Resources and
 * instantiated under a parent, reusing an existing "(Clone)" child unless cloning is forced. The
 * named-child setters for labels, sprites and textures find a child and then call the matching
 * component overload. The typed Set*ActiveStatus methods all pass into SetActiveStatus, and
 * SetBtnState pairs a button's look with collider toggling through SetClickStatus. The remaining
 * helpers lay items out symmetrically, pick random items without repeats and roll numbers on a
 * label through a RepeatCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Game_12205500
{
    public class UICommonHelp : MonoBehaviour
    {
        /// <summary>
        /// System.Random is not thread-safe, so this shared generator must be used from one thread
        /// only. GetRandomListNoRepeat draws from it.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();

        /// <summary>
        /// Loads the asset at path and instantiates it under parent through InstantiateGameObject.
        /// It then renames the copy to uiName, zeroes its position and applies scale, and returns
        /// the T on it. The result is null if loading, cloning or the component lookup fails.
        /// InstantiateGameObject reuses children named "&lt;prefab&gt;(Clone)", so after this
        /// rename a second call creates a fresh copy, unless uiName is itself that clone name.
        /// </summary>
        public static T LoadResourceMono<T>(string path, string uiName, Transform parent, Vector3 scale) where T : MonoBehaviour
        {
            T t = null;
            var go = LoadResources<UnityEngine.Object>(path);

            if (go)
            {
                var uiContainer = InstantiateGameObject(go, parent);
                if (uiContainer)
                {
                    uiContainer.name = uiName;
                    uiContainer.transform.localPosition = Vector3.zero;
                    uiContainer.transform.localScale = scale;
                    t = uiContainer.GetComponent<T>();
                }
            }
            return t;
        }

        /// <summary>
        /// Resources.Load returns null for a missing path, and the as-cast gives null when the
        /// asset is not a T, so both cases return null.
        /// </summary>
        public static T LoadResources<T>(string assetPath) where T : UnityEngine.Object
        {
            T window = Resources.Load(assetPath) as T;
            if (window == null)
            {
                return null;
            }
            return window;
        }

        /// <summary>
        /// This and the other typed overloads down to SetSldActiveStatus skip null entries and pass
        /// each component's GameObject to SetActiveStatus one at a time.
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

        /// <summary>
        /// A null or empty gos does nothing. Activation is skipped only when an object is already
        /// active in the hierarchy. An object that is active itself but sits under an inactive
        /// parent therefore still gets NGUITools.SetActive(true). Deactivation is skipped when the
        /// object is already inactive itself.
        /// </summary>
        public static void SetActiveStatus(bool isActive, params GameObject[] gos)
        {
            if (gos != null && gos.Length > 0)
            {
                for (int i = 0; i < gos.Length; i++)
                {
                    if (null != gos[i])
                    {
                        if (isActive)
                        {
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

        /// <summary>
        /// For each non-null object, builds a fresh list of every BoxCollider on the object and all
        /// its descendants, then sets their enabled flag. Other collider types are not touched.
        /// </summary>
        public static void SetClickStatus(bool isEnable, params GameObject[] objs)
        {
            if (objs != null && objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    if (null != objs[i])
                    {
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
        /// 获取图的上的所有的组件
        /// </summary>
        public static void GetAllComponts<T>(Transform transFather, ref BetterList<T> list) where T : Component
        {
            // Walks the tree depth-first in pre-order, adding a node's own component before
            // visiting its children. GetComponent yields a single T per transform, so a transform
            // holding two T components adds only one.
            if (null == transFather)
            {
                return;
            }
            var t = transFather.GetComponent<T>();
            if (t != null)
            {
                list.Add(t);
            }
            for (int i = 0; i < transFather.childCount; i++)
            {
                GetAllComponts(transFather.GetChild(i), ref list);
            }
        }

        /// <summary>
        /// 克隆gameobject
        /// </summary>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent, Vector3 scale, bool isForceToClone = false)
        {
            // Logs and returns null if either argument is null. Unless isForceToClone is set, an
            // existing direct child named "<prefab name>(Clone)" is returned as it is. Otherwise a
            // new instance is created, activated, parented, moved to the origin and scaled.
            if (prefab == null || parent == null)
            {
                Debuger.LogError("prefab or parent is NULL");
                return null;
            }
            GameObject go = null;
            bool isClone = false;
            //如果不是强制要求克隆。并且已经有了克隆v 则直接返回
            if (isForceToClone)
            {
                isClone = true;
            }
            else
            {
                // Unity names instances "<name>(Clone)", so this finds an earlier copy made by
                // this method. GetChildByName logs a message whenever no such copy exists yet.
                Transform t = GetChildByName(parent, string.Format("{0}(Clone)", prefab.name));
                if (t == null)
                {
                    isClone = true;
                }
                else
                {
                    // A reused child keeps its current position, scale and active state, and the
                    // scale argument is ignored on this path.
                    go = t.gameObject;
                }
            }

            if (isClone)
            {
                // The as-cast gives null when prefab is not a GameObject (for example a texture);
                // that case is logged and returns null.
                go = Instantiate(prefab) as GameObject;
                if (go == null)
                {
                    Debuger.LogError("InstantiateGameObject'go is NULL");
                    return null;
                }
                SetActiveStatus(true, go);
                // Assigning transform.parent keeps the world position, so localPosition is reset
                // afterwards to put the clone at the parent's origin.
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = scale;
            }
            return go;
        }

        /// <summary>
        /// 克隆gameobject
        /// </summary>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent)
        {
            // Same as the three-argument form, with unit scale and reuse of an existing clone
            // allowed.
            return InstantiateGameObject(prefab, parent, Vector3.one);
        }

        /// <summary>
        /// 根据名字查找子对象
        /// </summary>
        public static Transform GetChildByName(Transform father, string sonName)
        {
            // Transform.Find searches direct children, or follows a path when sonName contains
            // '/'. When father exists, a miss is logged, including when sonName is null or empty.
            // A null father returns null without logging.
            Transform result = null;
            if (!string.IsNullOrEmpty(sonName) && father != null)
            {
                result = father.Find(sonName);
            }
            if (result == null && father != null)
            {
                Debuger.Log("在父对象" + father.name + "下没有找到" + sonName + "的子对象");
            }
            return result;
        }

        /// <summary>
        /// 获取带有标记的子对象
        /// </summary>
        public static BetterList<GameObject> GetChildrenByTag(Transform father, string tag = "")
        {
            // The tag argument is matched as a case-sensitive substring of each child's name;
            // Unity tags are not consulted. Only direct children that are active in the hierarchy
            // count, and the empty default keeps all of them. For example, "item" keeps "item1"
            // and "bigitem" but not "Item2".
            BetterList<GameObject> result = new BetterList<GameObject>();
            if (father != null)
            {
                for (int i = 0; i < father.childCount; i++)
                {
                    Transform son = father.GetChild(i);
                    if (son != null && son.gameObject.activeInHierarchy)
                    {
                        if (tag == string.Empty)
                        {
                            result.Add(son.gameObject);
                        }
                        else
                        {
                            if (son.gameObject.name.Contains(tag))
                            {
                                result.Add(son.gameObject);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取链表中的所有孩子最大下标
        /// </summary>
        public static int GetChildMaxIndex(GameObject parent)
        {
            // Returns the largest child name that parses as an int, or -1 when parent is null or
            // no name parses. Children "0", "3", "x" and "2" give 3. Because the running value
            // starts at -1, names that all parse below -1 also give -1.
            int result = -1;
            int temp = 0;
            if (parent != null)
            {
                for (int i = parent.transform.childCount - 1; i >= 0; i--)
                {
                    Transform son = parent.transform.GetChild(i);
                    if (son != null)
                    {
                        if (int.TryParse(son.gameObject.name, out temp))
                        {
                            result = result > temp ? result : temp;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 添加节点的父子关系
        /// </summary>
        public static void AddGameObject(GameObject father, GameObject son)
        {
            // Instantiates a copy of son, leaving son itself where it is, and parents the copy
            // under father at the origin with unit scale. Son's name is restored on the copy, so
            // it carries no "(Clone)" suffix and RemoveGameObject can find it by that name.
            if (father != null && son != null)
            {
                var newGo = (GameObject)GameObject.Instantiate(son);
                newGo.transform.parent = father.transform;
                newGo.transform.localPosition = Vector3.zero;
                newGo.transform.localScale = Vector3.one;
                newGo.name = son.name;
                if (!newGo.activeInHierarchy)
                {
                    NGUITools.SetActiveSelf(newGo, true);
                }
            }
        }

        /// <summary>
        /// 删除子节点
        /// </summary>
        public static void RemoveGameObject(GameObject father, GameObject son)
        {
            // Finds the child of father that has son's name and destroys it. Only the single child
            // returned by the lookup is removed.
            if (father != null && son != null)
            {
                var go = father.transform.FindChild(son.name);
                if (go != null)
                {
                    // Destroy takes effect only at the end of the frame. Renaming first keeps a
                    // lookup by the old name later in the same frame, such as another
                    // RemoveGameObject call, from finding the object being destroyed.
                    go.gameObject.name = go.gameObject.name + "del";
                    GameObject.Destroy(go.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        public static void SetFocus(GameObject go, GameObject focus, Vector3 pos)
        {
            // Focus is activated even when go is null. It is then reparented under go at pos with
            // unit scale, which lets one focus object move between targets.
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
        /// 设置焦点
        /// </summary>
        public static void SetFocus(GameObject parent, GameObject focus)
        {
            // Same as the three-argument SetFocus, but always places focus at the parent's origin.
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
        /// 播放动画
        /// </summary>
        public static void PlayAnimation(Transform go, float speed, bool isForward = true)
        {
            // Forward mode rewinds every collected state to normalizedTime 0 with speed +speed;
            // reverse mode starts each at 1 with -speed. Only time and speed are set here, and
            // nothing here calls Play.
            List<AnimationState> animationStates = new List<AnimationState>();
            GetAllAnimationState(go, ref animationStates);
            for (int i = 0; i < animationStates.Count; i++)
            {
                if (isForward)
                {
                    animationStates[i].normalizedTime = 0;
                    animationStates[i].speed = 1 * speed;
                }
                else
                {
                    animationStates[i].normalizedTime = 1;
                    animationStates[i].speed = -1 * speed;
                }
            }
        }
        /// <summary>
        /// Recursively gathers, depth-first, one AnimationState for each Animation component on
        /// trans and its descendants.
        /// </summary>
        public static void GetAllAnimationState(Transform trans, ref List<AnimationState> list)
        {
            if (null == trans)
            {
                return;
            }
            var anim = trans.GetComponent<Animation>();
            if (anim != null)
            {
                // Only the state of the component's default clip is taken; other clips on the same
                // Animation are ignored.
                var animState = anim[anim.clip.name];
                list.Add(animState);
            }

            for (int i = 0; i < trans.childCount; i++)
            {
                GetAllAnimationState(trans.GetChild(i), ref list);
            }
        }

        /// <summary>
        /// 获取label的内容
        /// </summary>
        public static string GetText(UILabel target, bool isHaveColor = false)
        {
            // With isHaveColor set, everything up to and including the first ']' is dropped.
            // "[ff0000]120" becomes "120", but a closing tag survives, so "[ff0000]12[-]" becomes
            // "12[-]".
            string text = target.text;
            if (!string.IsNullOrEmpty(text) && isHaveColor)
            {
                int lastColorCharIndex = text.IndexOf("]", 0);
                if (lastColorCharIndex >= 0)
                {
                    text = text.Substring(lastColorCharIndex + 1, text.Length - lastColorCharIndex - 1);
                }
            }
            return text;
        }

        /// <summary>
        /// 设置label的内容，在父节点下
        /// </summary>
        public static UILabel SetText(Transform item, string textTitle, object text, string color16 = "", int fontSize = 18)
        {
            // Returns null if the child textTitle or its UILabel is missing. Otherwise it calls
            // the UILabel overload and returns that label.
            Transform lblTran = item.FindChild(textTitle);
            if (null == lblTran)
            {
                return null;
            }

            UILabel lbl = lblTran.GetComponent<UILabel>();
            if (null == lbl)
            {
                return null;
            }
            SetText(lbl, text, color16, fontSize);
            return lbl;
        }

        public static void SetText(UILabel lbl, object value, string color16 = "", int fontSize = 18)
        {
            if (lbl != null)
            {
                // The label is activated even when value is null; a null value leaves text, size
                // and colour unchanged.
                NGUITools.SetActive(lbl.gameObject, true);
                if (value != null)
                {
                    // Doubles are printed with at most 15 significant digits, so 0.1 + 0.2 shows
                    // as 0.3. A literal backslash followed by n in the text is then turned into a
                    // real line break.
                    string text2 = value is double ? ((double)value).ToString("G15") : Convert.ToString(value);
                    lbl.text = text2.Replace("\\n", "\n");
                    lbl.fontSize = fontSize;
                    CommonHelp.SetWidgetColorBy16(lbl, color16);
                }
            }
            else
            {
                Debuger.LogError("lbl is null !");
            }
        }

        /// <summary>
        /// 设置图片，在父节点下
        /// </summary>
        public static UISprite SetIcon(Transform father, string iconTitle, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            // Uses the same lookup as the Transform SetText: it returns null when the child or its
            // UISprite is missing.
            Transform iconTran = father.FindChild(iconTitle);
            if (null == iconTran)
            {
                return null;
            }
            UISprite ret = iconTran.GetComponent<UISprite>();
            if (null == ret)
            {
                return null;
            }
            SetIcon(ret, atlas, spriteName, isMakePixelPerfect);
            return ret;
        }

        public static void SetIcon(UISprite icon, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            if (null != icon)
            {
                NGUITools.SetActive(icon.gameObject, true);
                NGUITools.AddSprite(icon.gameObject, atlas, spriteName);
                if (isMakePixelPerfect)
                {
                    icon.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("icon is null !");
                return;
            }
        }

        /// <summary>
        /// Unlike the atlas overload, this keeps the sprite's current atlas and does not activate
        /// the object.
        /// </summary>
        public static void SetIcon(UISprite icon, string spriteName, bool isMakePixelPerfect = true)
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

        /// <summary>
        /// 设置图，在父节点下
        /// </summary>
        public static UITexture SetImage(Transform father, string imageTitle, string path, string imageName, bool isMakePixelPerfect = true)
        {
            // Returns null when the child or its UITexture is missing; otherwise it calls the
            // UITexture overload.
            Transform imageTran = father.FindChild(imageTitle);
            if (null == imageTran)
            {
                return null;
            }
            UITexture ret = imageTran.GetComponent<UITexture>();
            if (null == ret)
            {
                return null;
            }
            SetImage(ret, path, imageName, isMakePixelPerfect);
            return ret;
        }

        /// <summary>
        /// 设置图片
        /// </summary>
        public static void SetImage(UITexture image, string path, string imageName, bool isMakePixelPerfect = true)
        {
            if (null != image)
            {
                NGUITools.SetActive(image.gameObject, true);
                // path and imageName are joined with no separator, so path must end in '/';
                // "Textures/" and "bg" load "Textures/bg". A missing or non-texture asset leaves
                // mainTexture null.
                image.mainTexture = Resources.Load(string.Format("{0}{1}", path, imageName), typeof(Texture2D)) as Texture2D;
                if (isMakePixelPerfect)
                {
                    image.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("image is null !");
                return;
            }
        }

        /// <summary>
        /// 适配widget的大小
        /// </summary>
        public static void SnapWidget(UIWidget wid)
        {
            if (wid != null)
            {
                wid.MakePixelPerfect();
            }
        }

        /// <summary>
        /// 获取点击的gameobject
        /// </summary>
        public static GameObject GetPickGameObject(Vector2 screenPos)
        {
            // Uses Camera.main, so a camera tagged MainCamera must exist. Only 3D physics
            // colliders are hit, with no distance limit. The GameObject of the nearest hit is
            // returned, or null on a miss.
            Ray ray = Camera.main.ScreenPointToRay(screenPos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                return hit.collider.gameObject;
            }
            return null;
        }

        /// <summary>
        /// 获取枚举物件
        /// </summary>
        public static GameObject[] GetEnumGameObject<T>(GameObject[] objs, BetterList<T> enumIndexList)
        {
            // Each list entry becomes an index through Convert.ToInt32, so an enum value of 2
            // selects objs[2]. Results follow the list's order, duplicates included, and an index
            // outside objs throws. A null or empty list gives an empty array.
            BetterList<GameObject> result = new BetterList<GameObject>();
            if (enumIndexList != null && enumIndexList.size > 0)
            {
                for (int i = 0; i < enumIndexList.size; i++)
                {
                    T index = enumIndexList[i];
                    result.Add(objs[Convert.ToInt32(index)]);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// 设置按钮的状态
        /// </summary>
        public static void SetBtnState(UIButtonColor.State state, params UIButton[] btns)
        {
            // SetState's second argument applies the look instantly. Normal enables and Disabled
            // disables every BoxCollider under the button; other states change only the look and
            // leave the colliders as they were.
            for (int i = 0; i < btns.Length; i++)
            {
                var btn = btns[i];
                if (btn != null)
                {
                    btn.SetState(state, true);
                    switch (state)
                    {
                        case UIButtonColor.State.Normal:
                            SetClickStatus(true, btn.gameObject);
                            break;
                        case UIButtonColor.State.Disabled:
                            SetClickStatus(false, btn.gameObject);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 快速排序位置
        /// </summary>
        public static void SnapItemsX(int showNum, int offset, params GameObject[] goes)
        {
            //隐藏全部
            SetActiveStatus(false, goes);
            // Every object was hidden just above, so a showNum of zero or less leaves them all
            // hidden. Larger values are clamped to goes.Length, and only the first showNum objects
            // are laid out and shown again.
            if (showNum > 0)
            {
                //显示部分
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] tempGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; i++)
                {
                    tempGoes[i] = goes[i];
                }
                // length is the full span from the leftmost to the rightmost item, and halving it
                // below gives the outermost x. Integer division truncates, so two items with
                // offset 101 end up at ±50.
                int length = (showNum - 1) * offset;
                int tempShowNum = -1;
                int currentGo = 0;
                //是偶数
                if (showNum % 2 == 0)
                {
                    tempShowNum = showNum;
                    currentGo = 0;
                }
                else//是奇数
                {
                    // With an odd count the first object is centred at x = 0, and the pairs start
                    // from the second object.
                    tempShowNum = showNum - 1;
                    var pos1 = goes[0].transform.localPosition;
                    pos1.x = 0;
                    goes[0].transform.localPosition = pos1;
                    currentGo = 1;
                }
                length = length / 2;
                // Each pass puts one pair at +length and -length, working inward, and changes only
                // x. Four items at offset 100: length 300 halves to 150, giving 150, -150, then
                // 50, -50. Three items give 0, then 100, -100.
                for (int i = 0; i < tempShowNum / 2; i++)
                {
                    //不能小于0
                    if (length - offset / 2 >= 0)
                    {
                        var pos2 = goes[currentGo].transform.localPosition;
                        pos2.x = length;
                        goes[currentGo].transform.localPosition = pos2;
                        var pos3 = goes[currentGo + 1].transform.localPosition;
                        pos3.x = -length;
                        goes[currentGo + 1].transform.localPosition = pos3;
                        currentGo += 2;
                        length -= offset;
                    }
                }
                //显示关功能
                SetActiveStatus(true, tempGoes);
            }
        }

        /// <summary>
        /// 快速排序位置
        /// </summary>
        public static void SnapItemsY(int showNum, int offset, params GameObject[] goes)
        {
            //隐藏全部
            SetActiveStatus(false, goes);
            // Mirror of SnapItemsX on the y axis, with the same hiding, clamping and inward
            // pairing. Three items at offset 100 get y = 0, 100 and -100, and x and z are kept.
            if (showNum > 0)
            {
                //显示部分
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] tempGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; i++)
                {
                    tempGoes[i] = goes[i];
                }
                int length = (showNum - 1) * offset;
                int tempShowNum = -1;
                int currentGo = 0;
                //是偶数
                if (showNum % 2 == 0)
                {
                    tempShowNum = showNum;
                    currentGo = 0;
                }
                else//是奇数
                {
                    tempShowNum = showNum - 1;
                    var pos1 = goes[0].transform.localPosition;
                    pos1.y = 0;
                    goes[0].transform.localPosition = pos1;
                    currentGo = 1;
                }
                length = length / 2;
                for (int i = 0; i < tempShowNum / 2; i++)
                {
                    //不能小于0
                    if (length - offset / 2 >= 0)
                    {
                        var pos2 = goes[currentGo].transform.localPosition;
                        pos2.y = length;
                        goes[currentGo].transform.localPosition = pos2;
                        var pos3 = goes[currentGo + 1].transform.localPosition;
                        pos3.y = -length;
                        goes[currentGo + 1].transform.localPosition = pos3;
                        currentGo += 2;
                        length -= offset;
                    }
                }
                //显示关功能
                SetActiveStatus(true, tempGoes);
            }
        }

        /// <summary>
        /// 获取不重复的随机数
        /// </summary>
        public static Transform[] GetRandomListNoRepeat(Transform[] sourceArray, int count)
        {
            // Runs a partial Fisher–Yates shuffle from the end of the array. Each step picks a
            // random index below i, swaps it into the last unpicked slot i - 1 and records it, so
            // picks never repeat. sourceArray is reordered in place. Example: [A, B, C] with count
            // 2 and draws 1 then 0 gives [A, C, B], then [C, A, B], and returns [B, A].
            Transform[] result = new Transform[count];
            // When count exceeds the source length, the error is logged and an array of count
            // nulls is returned.
            if (count > sourceArray.Length)
            {
                Debug.LogError("out of rang");
                return result;
            }
            for (int i = sourceArray.Length, c = 0; i > 0; i--)
            {
                if (c >= count)
                {
                    break;
                }
                int rd = GlobalRandom.Next(0, i);
                int leftIndex = i - 1;
                var temp = sourceArray[rd];
                sourceArray[rd] = sourceArray[leftIndex];
                sourceArray[leftIndex] = temp;
                result[c] = temp;
                c++;
            }
            return result;

        }


        /// <summary>
        /// 数字滚动
        /// </summary>
        public static void SetTimeScrollNum(UILabel lbl, int time, long from, long to, int fontSize = 18, int fps = 60, EventDelegate.Callback onFinishScroll = null)
        {
            // The roll's state lives on a RepeatCallback component on the label; it is added on
            // first use and reused on later calls.
            var repeatCallback = lbl.GetComponent<RepeatCallback>();
            if (repeatCallback == null)
            {
                repeatCallback = lbl.gameObject.AddComponent<RepeatCallback>();
            }
            if (repeatCallback)
            {
                // The step uses integer division, so time and fps must be non-zero. Rolling 0 to
                // 1000 with time 1 and fps 60 gives 1000 / 1 / 60 = 16. A step smaller than one
                // becomes -1 when from > to and +1 otherwise, which includes from == to.
                var mnScoreUpdateSpeed = (to - from) / time / fps;
                if (Mathf.Abs(mnScoreUpdateSpeed) < 1)
                {
                    mnScoreUpdateSpeed = from > to ? -1 : 1;
                }
                // The closure advances the captured from variable itself, so the running value
                // persists between ticks. The roll finishes only once from passes to. For 0 to
                // 1000, tick 62 shows 992 and tick 63 reaches 1008; that tick shows exactly 1000,
                // cancels, runs onFinishScroll and forces a garbage collection. A from that lands
                // exactly on to is shown and needs one more tick to finish.
                repeatCallback.RegRepeatCallback(() =>
                {
                    from = from + mnScoreUpdateSpeed;
                    if (mnScoreUpdateSpeed > 0)
                    {
                        if (from > to)
                        {
                            repeatCallback.CancelExcute();
                            SetText(lbl, to, string.Empty, fontSize);
                            if (onFinishScroll != null)
                            {
                                onFinishScroll();
                            }
                            GC.Collect();
                        }
                        else
                        {
                            SetText(lbl, from, string.Empty, fontSize);
                        }
                    }
                    else
                    {
                        // Descending rolls mirror the ascending branch with the comparison
                        // reversed, again snapping the label to exactly to at the end.
                        if (from < to)
                        {
                            repeatCallback.CancelExcute();
                            //不规范强制显示正确数据
                            SetText(lbl, to, string.Empty, fontSize);
                            if (onFinishScroll != null)
                            {
                                onFinishScroll();
                            }
                            GC.Collect();
                        }
                        else
                        {
                            SetText(lbl, from, string.Empty, fontSize);
                        }
                    }

                }, 0.5f, 1f / fps);
                repeatCallback.Excute();
            }
        }
    }
}
