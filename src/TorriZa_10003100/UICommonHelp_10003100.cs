/*
 * Static helpers for an NGUI-based Unity interface. They load prefabs and textures from Resources,
 * instantiate and parent objects, toggle visibility and collider-based clickability, fill labels,
 * sprites and textures, lay items out symmetrically, pick random elements and run a counting
 * label. The typed Set...ActiveStatus wrappers each forward to SetActiveStatus, which calls
 * NGUITools.SetActive only when the state needs to change. Clickability works by enabling or
 * disabling every BoxCollider found by the recursive GetAllComponts walk. Instantiation reuses an
 * existing "(Clone)" child of the parent unless a fresh copy is forced. Shared state is limited to
 * GlobalRandom, used by GetRandomListNoRepeat, and the per-type cached instance in MonoSingleton,
 * which is found or created lazily on first access and cleared on quit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;


namespace TorriZa_10003100
{
    public class UICommonHelp_10003100 : MonoBehaviour
    {

        /// <summary>
        /// One generator shared by all callers, so repeated picks draw successive values from a
        /// single sequence instead of creating a new Random each time.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();


        /// <summary>
        /// 加载 e.g:地图名和ui都是小写 属性，父绑定，缩放
        /// </summary>
        public static T LoadResourceMono<T>(string path, string uiName, Transform parent, Vector3 scale) where T : MonoBehaviour
        {
            // Stays null if the asset does not load, if instantiation fails, or if the resulting
            // object has no T component, so callers must check the result.
            T t = null;

            // Loaded as a plain Object so any asset type passes here; InstantiateGameObject later
            // casts the clone to GameObject and rejects anything else.
            UnityEngine.Object obj = LoadResources<UnityEngine.Object>(path);
            if (obj)
            {
                // The two-argument overload applies unit scale and may hand back an existing
                // "(Clone)" child of parent instead of a new copy, so the rename and reset below
                // also apply to a reused object. Because the object is renamed to uiName, a later
                // call's "(Clone)" lookup will not find it and will instantiate again.
                GameObject go = InstantiateGameObject(obj, parent);
                if (go)
                {
                    go.name = uiName;
                    go.transform.localPosition = Vector3.zero;
                    // Replaces the unit scale that InstantiateGameObject applied.
                    go.transform.localScale = scale;
                    // GetComponent looks only at this GameObject, not its children, so T must sit
                    // on the prefab root.
                    t = go.GetComponent<T>();
                }
            }

            return t;
        }

        /// <summary>
        /// 加载ASSET
        /// </summary>
        public static T LoadResources<T>(string assetPath) where T : UnityEngine.Object
        {
            // Resources.Load takes a path relative to a Resources folder, without extension. The
            // `as T` cast yields null both when nothing is found and when the asset is of another
            // type, and both branches below return that value unchanged.
            T obj = Resources.Load(assetPath) as T;


            if (obj == null)
            {
                return null;
            }
            else
            {
                return obj;
            }
        }

        /// <summary>
        /// 设置PopActive状态
        /// </summary>
        public static void SetPopActiveStatus(bool isActive, params UIPopupList[] items)
        {
            // The params array itself must not be null; null elements are skipped, and each live
            // item is passed to SetActiveStatus in its own one-element call.
            for (int i = 0; i < items.Length; ++i)
            {
                UIPopupList item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }

        /// <summary>
        ///设置图片活跃
        /// </summary>
        public static void SetImageActiveStatus(bool isActive, params UITexture[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UITexture item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }
        /// <summary>
        /// 设置图标图片活跃状态
        /// </summary>
        public static void SetIconActiveStatus(bool isActive, params UISprite[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UISprite item = items[i];
                // Unlike the other wrappers, this one checks only the component for null before
                // reading its gameObject.
                if (null != item)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }

        /// <summary>
        /// 设置按钮活跃和状态
        /// </summary>
        public static void SetBtnActiveStatus(bool isActive, params UIButton[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UIButton item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }

        /// <summary>
        /// 设置LABEL的状态
        /// </summary>
        public static void SetLblActiveStatus(bool isActive, params UILabel[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UILabel item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }

        /// <summary>
        /// 设置Sld的状态
        /// </summary>
        public static void SetSldActiveStatus(bool isActive, params UISlider[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UISlider item = items[i];
                if (null != item && null != item.gameObject)
                {
                    SetActiveStatus(isActive, new GameObject[] { item.gameObject });
                }
            }
        }

        /// <summary>
        /// 设置多个对象的是否显示
        /// </summary>
        public static void SetActiveStatus(bool isActive, params GameObject[] gos)
        {
            // A null or empty array is a no-op, and null elements are skipped individually.
            if (gos != null && gos.Length > 0)
            {
                for (int i = 0; i < gos.Length; ++i)
                {
                    if (null != gos[i])
                    {
                        if (isActive)
                        {
                            // Activation is skipped only when the object is already active in the
                            // hierarchy. An object whose own flag is on but that sits under an
                            // inactive parent is still passed to NGUITools.SetActive.
                            if (gos[i].activeInHierarchy == false)
                            {
                                NGUITools.SetActive(gos[i], true, false);
                            }
                        }
                        else
                        {
                            // Deactivation tests the object's own flag, so an object already
                            // switched off is skipped even when its parent is active.
                            if (gos[i].activeSelf == true)
                            {
                                NGUITools.SetActive(gos[i], false, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置多个对象是否响应
        /// </summary>
        public static void SetClickStatus(bool isEnable, params GameObject[] objs)
        {
            if (objs != null && objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; ++i)
                {
                    if (null != objs[i])
                    {
                        // A fresh list per object collects the BoxColliders on that object and all
                        // its descendants, inactive ones included, because GetChild returns
                        // inactive children too.
                        BetterList<BoxCollider> bcList = new BetterList<BoxCollider>();
                        GetAllComponts<BoxCollider>(objs[i].transform, ref bcList);

                        for (int j = 0; j < bcList.size; ++j)
                        {
                            // Only BoxColliders are toggled; other collider types in the subtree
                            // keep their current state.
                            bcList[j].enabled = isEnable;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 获取某个组件
        /// </summary>
        public static void GetAllComponts<T>(Transform transFather, ref BetterList<T> list)
            where T : Component
        {
            // Depth-first walk, parent before children. The list is shared by reference across the
            // recursion, so the caller must pass a non-null list, and each transform contributes
            // at most one T because GetComponent returns only the first.
            if (null == transFather)
            {
                return;
            }

            T t = transFather.GetComponent<T>();

            if (t != null)
            {
                list.Add(t);
            }

            for (int i = 0; i < transFather.childCount; ++i)
            {
                GetAllComponts<T>(transFather.GetChild(i), ref list);
            }
        }


        /// <summary>
        /// 实例化一个对象:属性，父绑定，缩放
        /// </summary>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent, Vector3 scale, bool isForceToClone = false)
        {
            // Both arguments are required; a null parent is rejected here, and the error is logged
            // before returning null.
            if (prefab == null || parent == null)
            {
                Debug.LogError("prefab or parent is NULL");
                return null;
            }

            GameObject go = null;
            bool isNeedToClone = false;
            if (isForceToClone)
            {
                isNeedToClone = true;
            }
            else
            {
                // Unity names clones "<prefab name>(Clone)", and Find with a plain name searches
                // direct children only. A miss here also writes a Debug.Log message from
                // GetChildByName. A reused child keeps its current position, scale and active
                // state, so the scale argument is applied only to fresh clones.
                Transform goTf = GetChildByName(parent, string.Format("{0}(Clone)", prefab.name));
                if (goTf == null)
                {
                    isNeedToClone = true;
                }
                else
                {
                    go = goTf.gameObject;
                }
            }

            if (isNeedToClone)
            {
                // The `as GameObject` cast yields null when the prefab is not a GameObject asset,
                // for example a component reference; that case logs and returns null.
                go = UnityEngine.Object.Instantiate(prefab) as GameObject;
                if (go == null)
                {
                    Debug.LogError("InstantiateGameObject'go is NULL");
                    return null;
                }

                // The clone is activated before it is parented.
                SetActiveStatus(true, new GameObject[] { go });

                // Assigning transform.parent keeps the world position, which is why the local
                // position and scale are reset afterwards.
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = scale;
            }

            return go;
        }

        /// <summary>
        /// 实例化一个对象:属性，父绑定
        /// </summary>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent)
        {
            // Uses unit scale and allows reuse of an existing "(Clone)" child.
            return InstantiateGameObject(prefab, parent, Vector3.one);
        }


        /// <summary>
        /// 在一个transform节点中按名字查找子对象
        /// </summary>
        public static Transform GetChildByName(Transform father, string sonName)
        {
            Transform sonTf = null;

            // A null or empty name, or a null father, leaves the result null without calling Find.
            // Find also accepts slash-separated paths such as "Panel/Title".
            if (!string.IsNullOrEmpty(sonName) && father != null)
            {
                sonTf = father.Find(sonName);
            }

            // Logs on every failed lookup that has a father, including the empty-name case.
            if (sonTf == null && father != null)
            {
                Debug.Log(string.Format("在父对象{0}下没有找到{1}的子对象", father.name, sonName));
            }

            return sonTf;
        }

        /// <summary>
        /// 查询活跃的相同tag子对象
        /// </summary>
        public static BetterList<GameObject> GetChildrenByTag(Transform father, string tag = "")
        {
            // Always returns a list, which is empty when father is null.
            BetterList<GameObject> betterList = new BetterList<GameObject>();

            if (father != null)
            {
                for (int i = 0; i < father.childCount; ++i)
                {
                    Transform son = father.GetChild(i);

                    // Only direct children that are active in the hierarchy are considered.
                    if (son != null && son.gameObject.activeInHierarchy)
                    {
                        // The "tag" is matched against the object name as a substring, not against
                        // Unity's tag. An empty string accepts every active child; for example,
                        // "item" matches "item_0" and "bigitem".
                        if (tag == string.Empty)
                        {
                            betterList.Add(son.gameObject);
                        }
                        else if (son.gameObject.name.Contains(tag))
                        {
                            betterList.Add(son.gameObject);
                        }
                    }
                }
            }

            return betterList;
        }

        /// <summary>
        /// 获取子节点最大索引
        /// </summary>
        public static int GetChildMaxIndex(GameObject parent)
        {
            // Returns -1 when no child name parses as an int. For children named "3", "10" and
            // "bg", the result is 10. int.TryParse also accepts signs and surrounding whitespace,
            // so " -2 " counts as -2.
            int maxIndex = -1;
            int index = 0;
            if (parent != null)
            {
                for (int i = parent.transform.childCount - 1; i >= 0; --i)
                {
                    Transform go = parent.transform.GetChild(i);
                    if (go != null)
                    {
                        if (int.TryParse(go.gameObject.name, out index))
                        {
                            maxIndex = maxIndex > index ? maxIndex : index;
                        }
                    }
                }
            }

            return maxIndex;
        }

        /// <summary>
        /// 加物体(加一个sprite)
        /// </summary>
        public static void AddGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // The copy starts with son's own active state. The name is reset to son.name to
                // drop the "(Clone)" suffix, which lets RemoveGameObject find it by son.name
                // later.
                GameObject addObj = (GameObject)UnityEngine.Object.Instantiate(son);
                addObj.transform.parent = father.transform;
                addObj.transform.localPosition = Vector3.zero;
                addObj.transform.localScale = Vector3.one;
                addObj.name = son.name;

                if (addObj.activeInHierarchy == false)
                {
                    // SetActiveSelf sets only this object's flag; under an inactive father the
                    // copy stays inactive in the hierarchy.
                    NGUITools.SetActiveSelf(addObj, true);
                }
            }
        }

        /// <summary>
        /// 删除物体
        /// </summary>
        public static void RemoveGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // Matches the first direct child with son's name, so with several copies only one
                // is removed per call.
                Transform t = father.transform.FindChild(son.name);
                if (t != null)
                {
                    // Destroy takes effect at the end of the frame. Renaming first keeps a later
                    // lookup by the same name in this frame from finding the doomed object again.
                    t.gameObject.name = t.gameObject.name + "del";
                    GameObject.Destroy(t.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置FOCUS
        /// </summary>
        public static void SetFocus(GameObject go, GameObject focus, Vector3 pos)
        {
            // Focus is activated even when go is null. The hierarchy check uses focus's current
            // parent, before it is moved.
            if (focus != null && focus.activeInHierarchy == false)
            {
                NGUITools.SetActiveSelf(focus, true);
            }

            if (go != null && focus != null)
            {
                // Reparenting keeps the world position, so pos is then applied as a local offset
                // under go, with unit scale.
                focus.transform.parent = go.transform;
                focus.transform.localPosition = pos;
                focus.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// 设置FOCUS
        /// </summary>
        public static void SetFocus(GameObject parent, GameObject focus)
        {
            // Same as the overload above, but it places focus at the parent's origin.
            if (focus != null && focus.activeInHierarchy == false)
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
            // Collects one state per Animation component in the subtree, the state of that
            // component's default clip.
            var animation = new List<AnimationState>();

            GetAllAnimationState(go, ref animation);

            for (int i = 0; i < animation.Count; ++i)
            {
                if (isForward)
                {
                    // Forward play starts at the clip start with positive speed. Reverse starts at
                    // the end (normalizedTime 1) with negative speed so it runs backwards; a speed
                    // of 2 doubles the rate either way. Only time and speed are set; nothing here
                    // starts playback.
                    animation[i].normalizedTime = 0;
                    animation[i].speed = 1 * speed;
                }
                else
                {
                    animation[i].normalizedTime = 1;
                    animation[i].speed = -1 * speed;
                }
            }
        }

        public static void GetAllAnimationState(Transform trans, ref List<AnimationState> list)
        {
            if (null == trans)
            {
                return;
            }
            Animation anim = trans.GetComponent<Animation>();

            if (anim != null)
            {
                // The state is indexed by the name of the component's default clip.
                var state = anim[anim.clip.name];
                list.Add(state);
            }

            for (int i = 0; i < trans.childCount; ++i)
            {
                GetAllAnimationState(trans.GetChild(i), ref list);
            }
        }
        /// <summary>
        /// 获得label的文本
        /// </summary>
        public static string GetText(UILabel target, bool isHaveColor = false)
        {
            // target must not be null. With isHaveColor, everything up to and including the first
            // "]" is dropped: "[ff0000]Hi" gives "Hi", but "[ff0000]Hi[-]" gives "Hi[-]" because
            // only the first bracket is removed. Text without "]" is returned unchanged.
            string text = target.text;
            if (!string.IsNullOrEmpty(text) && isHaveColor)
            {
                int end = text.IndexOf("]", 0);
                if (end >= 0)
                {
                    text = text.Substring(end + 1, text.Length - end - 1);
                }
            }
            return text;
        }


        /// <summary>
        /// 设置文本
        /// </summary>
        public static UILabel SetText(Transform item, string textTitle, object text, string color16 = "", int fontSize = 18)
        {
            // item must not be null. Returns null without logging when the child or its UILabel is
            // missing; otherwise the label is filled and returned.
            Transform textTf = item.FindChild(textTitle);
            if (null == textTf)
            {
                return null;
            }
            UILabel lbl = textTf.GetComponent<UILabel>();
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
                // The label is shown even when value is null; in that case its text, size and
                // color are left as they were.
                NGUITools.SetActive(lbl.gameObject, true, false);

                if (value != null)
                {
                    // Any object is accepted, so numbers can be passed directly; Convert.ToString
                    // formats them with the current culture.
                    string tempStr = Convert.ToString(value);
                    // Turns the two-character sequence backslash-n, as found in data text, into a
                    // real line break; for example, "A\nB" typed literally becomes two lines.
                    lbl.text = tempStr.Replace(@"\n", "\n");

                    lbl.fontSize = fontSize;
                       CommonHelp_10003100.SetWidgetColorBy16(lbl, color16);
                }
            }
            else
            {
                Debug.LogError("lbl is null !");
                return;
            }
        }
        public static UISprite SetIcon(Transform father, string iconTitle, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            // father must not be null. A missing child or sprite returns null silently, whereas
            // the UISprite overload logs when given null.
            Transform t = father.FindChild(iconTitle);
            if (null == t)
            {
                return null;
            }


            UISprite item = t.GetComponent<UISprite>();
            if (null == item)
            {
                return null;
            }

            SetIcon(item, atlas, spriteName, isMakePixelPerfect);
            return item;
        }
        /// <summary>
        /// 设置图标
        /// </summary>
        public static void SetIcon(UISprite icon, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            if (null != icon)
            {
                // The sprite is made visible before its atlas and sprite are assigned.
                NGUITools.SetActive(icon.gameObject, true, false);

                // The atlas and sprite name are set on the existing sprite itself.
                icon.atlas = atlas;
                icon.spriteName = spriteName;


                if (isMakePixelPerfect)
                {
                    // MakePixelPerfect resizes the widget to the sprite's native size, so any size
                    // set in the editor is replaced.
                    icon.MakePixelPerfect();
                }
            }
            else
            {
                Debug.LogError("icon is null !");
                return;
            }
        }

        /// <summary>
        /// Keeps the sprite's current atlas and, unlike the atlas overload, does not activate the
        /// object.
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
                Debug.LogError("icon is null !");
            }
        }


        /// <summary>
        /// 设置图片
        /// </summary>
        public static UITexture SetImage(Transform father, string imageTitle, string path, string imageName, bool isMakePixelPerfect = true)
        {
            // father must not be null. A missing child or texture component returns null without
            // logging.
            Transform t = father.FindChild(imageTitle);
            if (null == t)
            {
                return null;
            }

            UITexture item = t.GetComponent<UITexture>();
            if (null == item)
            {
                return null;
            }

            SetImage(item, path, imageName, isMakePixelPerfect);

            return item;
        }
        public static void SetImage(UITexture image, string path, string imageName, bool isMakePixelPerfect = true)
        {
            if (null != image)
            {
                NGUITools.SetActive(image.gameObject, true, false);
                // Path and name are joined with no separator, so path must end with "/":
                // "UI/Icons/" plus "gold" gives "UI/Icons/gold". A failed load assigns null to
                // mainTexture.
                image.mainTexture = Resources.Load(string.Format("{0}{1}", path, imageName), typeof(Texture2D)) as Texture2D;
                
                if (isMakePixelPerfect)
                {
                    image.MakePixelPerfect();
                }
            }
            else
            {
                Debug.LogError("image is null !");
                return;
            }
        }


        /// <summary>
        /// 对齐一个控件
        /// </summary>
        public static void SnapWidget(UIWidget wid)
        {
            if (wid != null)
            {
                // Sizes the widget to its content's native pixel size; a null widget is ignored.
                wid.MakePixelPerfect();
            }
        }


        /// <summary>
        /// 获取鼠标指向的物体
        /// </summary>
        public static GameObject GetPickGameObject(Vector2 screenPos)
        {
            // Requires a camera tagged MainCamera. The ray has unlimited length and returns the
            // first hit; only 3D colliders are tested.
            Ray pickRay = Camera.main.ScreenPointToRay(screenPos);

            RaycastHit hitInfo;
            if (Physics.Raycast(pickRay, out hitInfo))
            {
                return hitInfo.collider.gameObject;
            }

            return null;
        }

        /// <summary>
        /// 得到枚举的GameObject
        /// </summary>
        public static GameObject[] GetEnumGameObject<T>(GameObject[] objs, BetterList<T> enumIndexList)
        {
            // Each list value is converted to int and used as an index into objs, so order and
            // duplicates follow enumIndexList. For values 2 and 0, the result is { objs[2],
            // objs[0] }. A null or empty list gives an empty array.
            BetterList<GameObject> objList = new BetterList<GameObject>();
            if (enumIndexList != null && enumIndexList.size > 0)
            {
                for (int i = 0; i < enumIndexList.size; ++i)
                {
                    T enumIndex = enumIndexList[i];
                    objList.Add(objs[System.Convert.ToInt32(enumIndex)]);
                }

            }

            return objList.ToArray();
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        public static void SetBtnState(UIButtonColor.State state, params UIButton[] btns)
        {
            for (int i = 0; i < btns.Length; ++i)
            {
                UIButton btn = btns[i];
                if (null != btn)
                {
                    // The visual state is applied immediately. Normal and Disabled also switch the
                    // button's BoxColliders on or off, while any other state leaves the colliders
                    // unchanged.
                    btn.SetState(state, true);
                    switch (state)
                    {
                        case UIButtonColor.State.Normal:
                            {
                                SetClickStatus(true, new GameObject[] { btn.gameObject });
                            }
                            break;
                        case UIButtonColor.State.Disabled:
                            {
                                SetClickStatus(false, new GameObject[] { btn.gameObject });
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 横向位置对齐
        /// </summary>
        /// <param name="showNum">显示个数</param>
        /// <param name="offset">间距</param>
        /// <param name="goes">物体</param>
        public static void SnapItemsX(int showNum, int offset, params GameObject[] goes)
        {
            // Every object is hidden first, and only the first showNum are shown again at the end,
            // so the rest stay hidden. showNum is capped at the array length. Only x is changed; y
            // and z keep their values.
            SetActiveStatus(false, goes);
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                var goList = new GameObject[showNum];
                for (int i = 0; i < showNum; ++i)
                {
                    goList[i] = goes[i];
                }
                // Spread from centre to the outermost item is (n-1)*offset/2, using integer
                // division, so odd offsets truncate. For n=2 and offset=25, the positions are 12
                // and -12.
                int half = (showNum - 1) * offset;

                int secondBg = -1;
                int index = 0;
                // For an odd count, the first object is centred at x=0 and the pairs start at
                // index 1. For an even count, the pairs start at index 0.
                if (showNum % 2 == 0)
                {
                    secondBg = showNum;
                    index = 0;
                }
                else
                {
                    secondBg = showNum - 1;

                    Vector3 vec = goes[0].transform.localPosition;
                    vec.x = 0;
                    goes[0].transform.localPosition = vec;
                    index = 1;
                }

                half = half / 2;

                // Each pair is mirrored, with the first item on the positive side, then the spread
                // shrinks by offset. For n=3 and offset=100, the x positions are 0, 100, -100. For
                // n=4 and offset=100, they are 150, -150, 50, -50.
                for (int i = 0; i < secondBg / 2; ++i)
                {
                    if (half - offset / 2 >= 0)
                    {
                        Vector3 vecLeft = goes[index].transform.localPosition;
                        vecLeft.x = half;
                        goes[index].transform.localPosition = vecLeft;
                        Vector3 vecRight = goes[index + 1].transform.localPosition;
                        vecRight.x = -half;
                        goes[index + 1].transform.localPosition = vecRight;

                        index += 2;
                        half -= offset;
                    }

                }

                SetActiveStatus(true, goList);
            }
        }

        /// <summary>
        /// 纵向位置对齐
        /// </summary>
        /// <param name="showNum">显示个数</param>
        /// <param name="offset">间距</param>
        /// <param name="goes">物体</param>
        public static void SnapItemsY(int showNum, int offset, params GameObject[] goes)
        {
            // Vertical counterpart of SnapItemsX with the same rules, changing only y. The first
            // item of each pair goes to +y, so for n=2 and offset=60 the positions are 30 and -30.
            SetActiveStatus(false, goes);
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                var goList = new GameObject[showNum];
                for (int i = 0; i < showNum; ++i)
                {
                    goList[i] = goes[i];
                }

                int half = (showNum - 1) * offset;

                int secondBg = -1;
                int index = 0;
                if (showNum % 2 == 0)
                {
                    secondBg = showNum;
                    index = 0;
                }
                else
                {
                    secondBg = showNum - 1;

                    Vector3 vec = goes[0].transform.localPosition;
                    vec.y = 0;
                    goes[0].transform.localPosition = vec;
                    index = 1;
                }

                half = half / 2;

                for (int i = 0; i < secondBg / 2; ++i)
                {
                    if (half - offset / 2 >= 0)
                    {
                        Vector3 vecLeft = goes[index].transform.localPosition;
                        vecLeft.y = half;
                        goes[index].transform.localPosition = vecLeft;
                        Vector3 vecRight = goes[index + 1].transform.localPosition;
                        vecRight.y = -half;
                        goes[index + 1].transform.localPosition = vecRight;

                        index += 2;
                        half -= offset;
                    }
                }

                SetActiveStatus(true, goList);
            }
        }

        /// <summary>
        /// 从源列表随机不重复的选出指定个数(会调换源列表中元素的顺序)
        /// </summary>
        public static Transform[] GetRandomListNoRepeat(Transform[] sourceArray, int count)
        {
            // The result always has length count. If count exceeds the source length, an error is
            // logged and the result is all nulls.
            Transform[] arrays = new Transform[count];
            if (count > sourceArray.Length)
            {
                Debug.LogError("out of rang");
                return arrays;
            }

            int sourceLen = sourceArray.Length;
            for (int i = 0; i < sourceLen; i++)
            {
                // Stops after count picks. When count equals the source length, the whole array is
                // shuffled.
                if (i >= count)
                {
                    break;
                }

                //调换前一段跟后面一段的对应下标的元素
                int ranIndex = UICommonHelp_10003100.GlobalRandom.Next(0, sourceLen - i);
                int lastIndex = sourceLen - i - 1;
                Transform temp = sourceArray[ranIndex];
                sourceArray[ranIndex] = sourceArray[lastIndex];
                sourceArray[lastIndex] = temp;
                arrays[i] = temp;
            }
            return arrays;
        }
        /// <summary>
        /// 设置随时间滚动变化的数字
        /// </summary>
        ///  <param name="from">开始的数</param>
        /// <param name="time">时间变化时长</param>
        public static void SetTimeScrollNum(UILabel lbl, int time, long from, long to, int fontSize = 18,int fps = 60)
        {
            // lbl must not be null. An existing RepeatCallback_10003100 on the label is reused;
            // otherwise one is added.
            RepeatCallback_10003100 repeatCallback = lbl.GetComponent<RepeatCallback_10003100>();
            if (repeatCallback == null)
            {
                repeatCallback = lbl.gameObject.AddComponent<RepeatCallback_10003100>();
            }


            if (repeatCallback)
            {
                // Per-tick step is (to-from)/time/fps in long integer arithmetic. Counting 0 to
                // 1200 over time 2 at fps 60 gives 600/60 = 10 per tick. A step that truncates to
                // 0 is forced to ±1; for 0 to 50 over time 2 at 60 fps, 25/60 is 0, so the step
                // becomes 1. When from equals to, the step is +1.
                long mnScoreUpdateSpeed = (to - from) / time / fps;
                if (Mathf.Abs((float)mnScoreUpdateSpeed) < 1)
                {
                    mnScoreUpdateSpeed = from > to ? -1 : 1;
                }

                repeatCallback.RegRepeatCallback(new EventDelegate.Callback(() =>
                {
                    // from and the step are captured by the closure, so each tick advances the
                    // same local value.
                    from += mnScoreUpdateSpeed;
                    if (mnScoreUpdateSpeed > 0)
                    {
                        // Overshooting the target ends the run by showing exactly to. For 0 to 25
                        // with step 10, the label shows 10, then 20, then 25 instead of 30.
                        if (from > to)
                        {
                            repeatCallback.CancelExcute();
                            SetText(lbl, to, string.Empty, fontSize);
                            System.GC.Collect();
                        }
                        else
                        {
                            SetText(lbl, from, string.Empty, fontSize);
                        }
                    }
                    else
                    {
                        // Counting down mirrors the upward case: passing below to cancels and
                        // shows to.
                        if (from < to)
                        {
                            repeatCallback.CancelExcute();
                            SetText(lbl, to, string.Empty, fontSize);
                            System.GC.Collect();
                        }
                        else
                        {
                            SetText(lbl, from, string.Empty, fontSize);
                        }
                    }
                }), 0.5f, 1f / fps);
                repeatCallback.Excute();
            }
        }
    }
    /// <summary>
    /// The self-referencing constraint gives each subclass its own closed generic type, and
    /// therefore its own static _instance.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
       protected MonoSingleton()
       {
       }

        private static T _instance;

        public static T Instance
        {
            get
            {
                // Unity's == also treats a destroyed object as null, so a destroyed instance is
                // looked up or recreated on the next access.
                if (MonoSingleton<T>._instance == null)
                {
                    // Reuses an existing loaded, active instance of T first.
                    MonoSingleton<T>._instance = FindObjectOfType(typeof(T)) as T;
                    if (MonoSingleton<T>._instance == null)
                    {
                        // Otherwise a new GameObject named "Singleton of <type name>" is created
                        // with T attached through the constructor's component list.
                        MonoSingleton<T>._instance = new GameObject("Singleton of " + typeof(T).ToString(), new Type[]
						{
							typeof(T)
						}).GetComponent<T>();
                    }
                }
                return MonoSingleton<T>._instance;
            }
        }

        /// <summary>
        /// Clears the cached reference at quit; any later Instance access would search for or
        /// create an instance again.
        /// </summary>
        private void OnApplicationQuit()
        {
            MonoSingleton<T>._instance = (T)((object)null);
        }
    }
}
