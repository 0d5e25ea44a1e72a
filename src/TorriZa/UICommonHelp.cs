/*
 * Static helpers for NGUI-based Unity UI: loading from Resources, showing and hiding widgets,
 * switching BoxCollider input, instantiating and parenting prefabs, finding children, and filling
 * labels, sprites and textures. The typed Set*ActiveStatus methods skip null entries and pass the
 * rest to SetActiveStatus, which changes an object only when its state differs. SetBtnState relies
 * on SetClickStatus, which walks each subtree through the recursive GetAllComponts. The class
 * keeps no state of its own. SnapItemsX and SnapItemsY hide every object given, lay out the first
 * few symmetrically about zero and show only those.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorriZa
{
    /// <summary>
    /// UI公共辅助类
    /// </summary>
    public class UICommonHelp : MonoBehaviour
    {
        #region 加载资源

        /// <summary>
        /// 从Resources目录加载指定类型的资源
        /// </summary>
        /// <typeparam name="T">资源类型</typeparam>
        /// <param name="assetPath">资源路径</param>
        /// <returns>加载到的资源，没有找到则返回空</returns>
        public static T LoadResources<T>(string assetPath) where T : UnityEngine.Object
        {
            // Resources.Load returns null for a missing path, and the as cast also turns an asset
            // of another type into null, so both cases come back as null.
            T asset = Resources.Load(assetPath) as T;
            if (asset == null)
            {
                return null;
            }
            return asset;
        }
        #endregion

        #region 失活对象

        /// <summary>
        /// 设置单个或多个弹出窗口失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetPopActiveStatus(bool isActive, params UIPopupList[] items)
        {
            // Null entries, and entries whose gameObject is null, are skipped. Each remaining
            // object goes through SetActiveStatus, so one already in the requested state is left
            // alone.
            for (int i = 0; i < items.Length; ++i)
            {
                UIPopupList pop = items[i];

                if (null != pop && null != pop.gameObject)
                {
                    SetActiveStatus(isActive, pop.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置单个或多个图片失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetImageActiveStatus(bool isActive, params UITexture[] items)
        {
            // Uses the same loop and skipping rules as the popup variant, applied to textures.
            for (int i = 0; i < items.Length; ++i)
            {
                UITexture image = items[i];

                if (null != image && null != image.gameObject)
                {
                    SetActiveStatus(isActive, image.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置单个或多个图标失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetIconActiveStatus(bool isActive, params UISprite[] items)
        {
            // Checks only the sprite reference for null. UIClock passes its ClockIcon here, and a
            // null ClockIcon arrives as a one-element array holding null, which is skipped.
            for (int i = 0; i < items.Length; ++i)
            {
                UISprite icon = items[i];

                if (null != icon)
                {
                    SetActiveStatus(isActive, icon.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置单个或多个按钮失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetBtnActiveStatus(bool isActive, params UIButton[] items)
        {
            // Uses the same loop as the other typed variants, for buttons. Only the button's own
            // object is switched; its collider state is handled by SetBtnState.
            for (int i = 0; i < items.Length; ++i)
            {
                UIButton btn = items[i];

                if (null != btn && null != btn.gameObject)
                {
                    SetActiveStatus(isActive, btn.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置单个或多个标签失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetLblActiveStatus(bool isActive, params UILabel[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                UILabel lbl = items[i];

                if (null != lbl && null != lbl.gameObject)
                {
                    SetActiveStatus(isActive, lbl.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置单个或多个滑动条失活状态
        /// </summary>
        /// <param name="isActive"></param>
        /// <param name="items"></param>
        public static void SetSldActiveStatus(bool isActive, params UISlider[] items)
        {
            // Uses the same loop as the other typed variants, for sliders.
            for (int i = 0; i < items.Length; ++i)
            {
                UISlider sld = items[i];

                if (null != sld && null != sld.gameObject)
                {
                    SetActiveStatus(isActive, sld.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置游戏对象的活跃状态
        /// </summary>
        /// <param name="isActive">是否活跃</param>
        /// <param name="gos">游戏对象</param>
        public static void SetActiveStatus(bool isActive, params GameObject[] gos)
        {
            // Activation checks activeInHierarchy, so an object that is active itself but sits
            // under an inactive parent still gets the call. Deactivation checks activeSelf, so an
            // object already switched off is skipped. A null or empty array does nothing.
            if (null != gos && gos.Length > 0)
            {
                for (int i = 0; i < gos.Length; ++i)
                {
                    if (null != gos[i])
                    {
                        if (isActive)
                        {
                            if (!gos[i].activeInHierarchy)
                            {
                                NGUITools.SetActive(gos[i], true, false);
                            }
                        }
                        else
                        {
                            if (gos[i].activeSelf)
                            {
                                NGUITools.SetActive(gos[i], false, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置游戏对象的事件响应状态
        /// </summary>
        /// <param name="isEnable">是否响应</param>
        /// <param name="objs">游戏对象</param>
        public static void SetClickStatus(bool isEnable, params GameObject[] objs)
        {
            // Every BoxCollider on each object and on all of its descendants is switched, while
            // other collider types are untouched. A fresh list for each object keeps colliders
            // from earlier objects out of the loop.
            if (null != objs && objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; ++i)
                {
                    if (null != objs[i])
                    {
                        BetterList<BoxCollider> colliders = new BetterList<BoxCollider>();
                        GetAllComponts(objs[i].transform, ref colliders);
                        for (int j = 0; j < colliders.size; ++j )
                        {
                            colliders[j].enabled = isEnable;
                        }
                    }
                }
            }
        }
        #endregion

        #region 获得UI组件

        /// <summary>
        /// 取得传入对象的指定组件
        /// </summary>
        /// <typeparam name="T">组件类型</typeparam>
        /// <param name="transFather">父组件对象</param>
        /// <param name="list">返回的组件集合</param>
        public static void GetAllComponts<T>(Transform transFather, ref BetterList<T> list) where T : Component
        {
            // Searches depth-first, parent before children: the node's own first T is added, then
            // each child is searched in index order. A null node ends that branch. The caller must
            // pass a list already created, because results are appended to it.
            if (null == transFather)
            {
                return;
            }

            T comptList = transFather.GetComponent<T>();
            if (comptList != null)
            {
                list.Add(comptList);
            }

            // GetChild also returns inactive children, so hidden parts of the subtree are included
            // in the search.
            for (int i = 0; i < transFather.childCount; ++i)
            {
                GetAllComponts(transFather.GetChild(i), ref list);
            }
        }
        #endregion

        #region 加载或载入游戏对象

        /// <summary>
        /// 加载对象并添加到依赖的父节点上，如果依赖父节点已经包含传入的游戏对象，则不再重复加载对象
        /// </summary>
        /// <param name="prefab">加载的游戏对象模板</param>
        /// <param name="parent">依赖的父节点</param>
        /// <param name="scale">加载对象本地缩放</param>
        /// <param name="isForceToClone">是否强制克隆，建议传true，性能比Instantiate好很多</param>
        /// <returns></returns>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent, Vector3 scale, bool isForceToClone = false)
        {
            // A missing prefab or parent logs an error and returns null before anything is
            // created.
            if (prefab == null || parent == null)
            {
                Debuger.LogError("prefab or parent is NULL");
                return null;
            }
            
            GameObject result = null;
            
            bool isNeedClone = false;
            // 对于没有Instantiate的情况检测父节点是否已经有了
            if (isForceToClone)
            {
                isNeedClone = true;
            }
            else
            {
                // Unity names an instantiated copy after its prefab with "(Clone)" appended, so a
                // prefab named Panel is found as a direct child called Panel(Clone). A found child
                // is returned as it is, with no change to its active state, position or scale.
                // GetChildByName also writes a log line when nothing is found.
                Transform find = GetChildByName(parent, string.Format("{0}(Clone)", prefab.name));
                if (null == find)
                {
                    isNeedClone = true;
                }
                else
                {
                    result = find.gameObject;
                }
            }

            if (isNeedClone)
            {
                // The as cast gives null when Instantiate does not produce a GameObject; that case
                // is logged and null is returned.
                result = Instantiate(prefab) as GameObject;
                if (result == null)
                {
                    Debuger.LogError("InstantiateGameObject'go is NULL");
                    return result;
                }

                // A new copy is activated, attached to parent, moved to the parent's origin and
                // given the requested local scale. Setting transform.parent keeps the world
                // position, so localPosition is reset after it.
                SetActiveStatus(true, result);
                result.transform.parent = parent;
                result.transform.localPosition = Vector3.zero;
                result.transform.localScale = scale;
            }

            return result;
        }
        
        /// <summary>
        /// 加载对象并添加到依赖的父节点上
        /// </summary>
        /// <param name="prefab">加载的游戏对象模板</param>
        /// <param name="parent">依赖的父节点</param>
        /// <returns></returns>
        public static GameObject InstantiateGameObject(UnityEngine.Object prefab, Transform parent)
        {
            // Uses unit scale without forcing a clone, so a second call with the same prefab and
            // parent returns the first copy instead of making another.
            return InstantiateGameObject(prefab, parent, Vector3.one);
        }
        #endregion

        #region 获得特定格式的对象

        /// <summary>
        /// 根据名字在父对象中获得子对象
        /// </summary>
        /// <param name="father">父对象</param>
        /// <param name="sonName">子对象名字</param>
        /// <returns>找到的子对象，没有找到则返回空</returns>
        public static Transform GetChildByName(Transform father, string sonName)
        {
            // Transform.Find matches a direct child by name, or a slash-separated path below
            // father. An empty name or a null father gives null.
            Transform result = null;
            if (string.IsNullOrEmpty(sonName) == false && father != null)
            {
                result = father.Find(sonName);
            }

            // Any miss with a non-null father writes a log line, including the empty-name case.
            if (result == null && father != null)
            {
                Debuger.Log("在父对象" + father.name + "下没有找到" + sonName + "的子对象");
            }

            return result;
        }

        /// <summary>
        /// 根据子对象名字的Tag，在父对象中查找所有满足条件的子对象
        /// </summary>
        /// <param name="father">父对象</param>
        /// <param name="tag">子对象Tag</param>
        /// <returns>找到的子对象集合，没有找到则返回集合长度为0</returns>
        public static BetterList<GameObject> GetChildrenByTag(Transform father, string tag = "")
        {
            // Only direct children that are active in the hierarchy are checked. The tag is
            // matched as a case-sensitive substring of the object name, not as a Unity tag. For
            // children named Item1, MyItem and Back with tag "Item", the first two are returned;
            // an empty tag returns all active children.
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
        /// 取得对象的最大标签
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static int GetChildMaxIndex(GameObject parent)
        {
            // Children whose names parse as integers are compared, and the largest wins: names 0,
            // 3, Title and 2 give 3. The result starts at -1, so a null parent, no numeric names,
            // or only names below -1 all give -1.
            int maxIndex = -1;
            int childIndex = 0;

            if (parent != null)
            {
                for (int i = parent.transform.childCount - 1; i >= 0 ; --i)
                {
                    // 节点从后往前查找
                    Transform child = parent.transform.GetChild(i);
                    if (child != null && int.TryParse(child.gameObject.name, out childIndex))
                    {
                        maxIndex = maxIndex > childIndex ? maxIndex : childIndex;
                    }
                }
            }
            return maxIndex;
        }
        #endregion


        #region 动态添加或克隆组件


        /// <summary>
        /// 添加游戏对象
        /// </summary>
        /// <param name="father">父节点</param>
        /// <param name="son">子节点模板</param>
        public static void AddGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // The copy is placed at the father's origin with unit scale. It is renamed to the
                // template's name without the (Clone) suffix, and that is the name
                // RemoveGameObject later searches for.
                GameObject obj = (GameObject)Instantiate(son);
                obj.transform.parent = father.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                // 保持Clone之前的名字
                obj.name = son.name;

                // Runs whenever the copy is not active in the hierarchy, which includes a copy
                // placed under an inactive father.
                if (!obj.activeInHierarchy)
                {
                    NGUITools.SetActiveSelf(obj, true);
                }
            }
        }

        /// <summary>
        /// 移除游戏对象
        /// </summary>
        /// <param name="father">父节点</param>
        /// <param name="son">子节点模板</param>
        public static void RemoveGameObject(GameObject father, GameObject son)
        {
            if (father != null && son != null)
            {
                // Only the first direct child with the template's name is removed. Destroy takes
                // effect only at the end of the frame, so the name is changed first; otherwise a
                // lookup by the same name later in this frame would find the object being removed.
                Transform findChild = father.transform.FindChild(son.name);
                if (findChild != null)
                {
                    findChild.gameObject.name = findChild.gameObject.name + "del";
                    Destroy(findChild.gameObject);
                }
            }
        }

        /// <summary>
        /// 设置游戏对象焦点
        /// </summary>
        /// <param name="go">游戏对象</param>
        /// <param name="focus">焦点图片</param>
        public static void SetFocus(GameObject go, GameObject focus)
        {
            // The focus object is activated even when go is null. It is moved under go, to go's
            // origin at unit scale, only when both exist. Because a single focus object is
            // reparented, a later call with another go moves it there.
            if (focus != null  && !focus.activeInHierarchy)
            {
                NGUITools.SetActiveSelf(focus, true);
            }

            if (go != null && focus != null)
            {
                focus.transform.parent = go.transform;
                focus.transform.localPosition = Vector3.zero;
                focus.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// 设置对象下所有Animate的动画状态
        /// </summary>
        /// <param name="go">游戏对象</param>
        /// <param name="speed">动画速度</param>
        /// <param name="isForward">正放还是倒放</param>
        public static void PlayAnimation(Transform go, float speed, bool isForward = true)
        {
            // Forward play starts each state at normalizedTime 0 with speed times 1. Backward play
            // starts at 1, the clip end, with a negated speed, so speed 2 backward gives
            // normalizedTime 1 and speed -2. The states are only set here; nothing is started.
            List<AnimationState> list = new List<AnimationState>();

            GetAllAnimationState(go, ref list);

            for (int i = 0; i < list.Count; i++)
            {
                if (isForward)
                {
                    list[i].normalizedTime = 0f;
                    list[i].speed = 1f * speed;
                }
                else
                {
                    list[i].normalizedTime = 1f;
                    list[i].speed = -1f * speed;
                }
            }
        }

        /// <summary>
        /// 取得当前组件下所有的动画状态
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        public static void GetAllAnimationState(Transform trans, ref List<AnimationState> list)
        {
            // Collects, depth-first, the state of each Animation's default clip in the subtree.
            // Each Animation found needs its clip set, because the state is looked up by that
            // clip's name. The caller must create the list.
            if (null == trans)
            {
                return;
            }

            Animation ani = trans.GetComponent<Animation>();
            if (ani != null)
            {
                AnimationState aniState = ani[ani.clip.name];
                list.Add(aniState);
            }

            for (int i = 0; i < trans.childCount; ++i)
            {
                GetAllAnimationState(trans.GetChild(i), ref list);
            }
        }
        #endregion

        #region 设置Tab的显示信息
        
        /// <summary>
        /// 取得标签的显示信息
        /// </summary>
        /// <param name="target">显示标签</param>
        /// <param name="isHaveColor">是否需要颜色</param>
        /// <returns></returns>
        public static string GetText(UILabel target, bool isHaveColor = false)
        {
            string sign = target.text;

            // With isHaveColor, everything up to and including the first ']' is cut off, so
            // "[ff0000]Hello" becomes "Hello". Text without ']' and empty text come back
            // unchanged.
            if (!string.IsNullOrEmpty(sign) && isHaveColor)
            {
                int lastIndex = sign.IndexOf("]", 0);
                if (lastIndex >= 0)
                {
                    sign = sign.Substring(lastIndex + 1, sign.Length - lastIndex - 1);
                }
            }

            return sign;
        }

        /// <summary>
        /// 设置字体显示
        /// </summary>
        /// <param name="item"></param>
        /// <param name="textTitle"></param>
        /// <param name="text"></param>
        /// <param name="color16"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public static UILabel SetText(Transform item, string textTitle, object text, string color16 = "", int fontSize = 18)
        {
            // Looks up textTitle below item using Transform.Find rules. A missing child, or a
            // child without a UILabel, returns null without logging, and the label is left as it
            // was.
            Transform textTrans = item.FindChild(textTitle);
            if (null == textTrans)
            {
                return null;
            }
            
            UILabel textLabel = textTrans.GetComponent<UILabel>();
            if (null == textLabel)
            {
                return null;
            }
            SetText(textLabel, text, color16, fontSize);
            return textLabel;
        }

        /// <summary>
        /// 设置字体显示
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="value"></param>
        public static void SetText(UILabel lbl, object value, string color16 = "", int fontSize = 18)
        {
            if (null != lbl)
            { 
                // The label is activated even when value is null. A null value leaves the text,
                // font size and color unchanged.
                NGUITools.SetActive(lbl.gameObject, true, false);
                if (null != value)
                {
                    // Convert.ToString formats numbers with the current culture. The two-character
                    // sequence backslash followed by n becomes a real line break, so stored text
                    // a\nb shows on two lines.
                    string text = Convert.ToString(value);
                    lbl.text = text.Replace("\\n", "\n");
                    // The font size is written on every non-null call, so a caller that omits
                    // fontSize resets the label to 18.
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
        /// 设置图标的图片
        /// </summary>
        /// <param name="father">标签页</param>
        /// <param name="iconTitle">图标</param>
        /// <param name="atlas">图集</param>
        /// <param name="spriteName">精灵</param>
        /// <param name="isMakePixelPerfect">是否按照原始大小显示</param>
        /// <returns></returns>
        public static UISprite SetIcon(Transform father, string iconTitle, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            // Returns null without logging when the named child or its UISprite is missing;
            // otherwise the overload below fills it in.
            Transform iconTrans = father.FindChild(iconTitle);
            if (null == iconTrans)
            {
                return null;
            }

            UISprite iconSlider = iconTrans.GetComponent<UISprite>();
            if (null == iconSlider)
            {
                return null;
            }

            SetIcon(iconSlider, atlas, spriteName, isMakePixelPerfect);
            return iconSlider;
        }

        /// <summary>
        /// 设置图标的图片
        /// </summary>
        /// <param name="icon">图标</param>
        /// <param name="atlas">图集</param>
        /// <param name="spriteName">精灵</param>
        /// <param name="isMakePixelPerfect">是否按照原始大小显示</param>
        public static void SetIcon(UISprite icon, UIAtlas atlas, string spriteName, bool isMakePixelPerfect = true)
        {
            if (null != icon)
            {
                NGUITools.SetActive(icon.gameObject, true, false);
                // The sprite is always shown, even if the sprite name is not in the atlas.
                icon.atlas = atlas;
                icon.spriteName = spriteName;

                if (isMakePixelPerfect)
                {
                    // MakePixelPerfect resizes the sprite to its source size, so pass false to
                    // keep a size set in the layout.
                    icon.MakePixelPerfect();
                }
            }
            else
            {
                Debuger.LogError("icon is null !");
            }
        }
        
        /// <summary>
        /// 设置图片的图片
        /// </summary>
        /// <param name="father"></param>
        /// <param name="imageTitle"></param>
        /// <param name="path"></param>
        /// <param name="imageName"></param>
        /// <param name="isMakePixelPerfect"></param>
        /// <returns></returns>
        public static UITexture SetImage(Transform father, string imageTitle, string path, string imageName, bool isMakePixelPerfect = true)
        {
            // Uses the same lookup as SetIcon, for a UITexture child, and returns null silently
            // when the child or component is missing.
            Transform imageTrans = father.FindChild(imageTitle);
            if (null == imageTrans)
            {
                return null;
            }

            UITexture image = imageTrans.GetComponent<UITexture>();
            if (null == image)
            {
                return null;
            }

            SetImage(image, path, imageName, isMakePixelPerfect);
            return image;
        }

        /// <summary>
        /// 设置图片的图片
        /// </summary>
        /// <param name="image"></param>
        /// <param name="path"></param>
        /// <param name="imageName"></param>
        /// <param name="isMakePixelPerfect"></param>
        public static void SetImage(UITexture image, string path, string imageName, bool isMakePixelPerfect = true)
        {
            if (null != image)
            {
                // path and imageName are joined with no separator, so path needs its own trailing
                // slash: "Textures/" and "bg" load Textures/bg. A missing texture sets mainTexture
                // to null while the widget stays active.
                NGUITools.SetActive(image.gameObject, true, false);

                // 设置大图片
                image.mainTexture = (Texture2D)Resources.Load(path + imageName, typeof(Texture2D));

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

        /// <summary>
        /// 设置单个控件的大小为统一大小
        /// </summary>
        /// <param name="wid"></param>
        public static void SnapWidget(UIWidget wid)
        {
            // A null widget is ignored; otherwise the widget is resized to its source size.
            if (null != wid)
            {
                wid.MakePixelPerfect();
            }
        }

        /// <summary>
        /// 从屏幕点坐标获得动态UI对象
        /// </summary>
        /// <param name="screenPos">屏幕点</param>
        /// <returns>点到的UI对象</returns>
        public static GameObject GetPickGameObject(Vector2 screenPos)
        {
            // Casts a ray from Camera.main through the screen point and returns the object of the
            // closest collider hit, using 3D physics. Camera.main needs a camera tagged
            // MainCamera. No hit gives null.
            Ray ray = Camera.main.ScreenPointToRay(screenPos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                return hit.collider.gameObject;
            }
            
            return null;
        }    
        
        /// <summary>
        /// 取得游戏对象集合对应的标签的游戏对象集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objs"></param>
        /// <param name="enumIndexList"></param>
        /// <returns></returns>
        public static GameObject[] GetEnumGameObject<T>(GameObject[] objs, BetterList<T> enumIndexList)
        {
            BetterList<GameObject> lstEnumObj = new BetterList<GameObject>();

            // Each list element is converted to an int with Convert.ChangeType, so enum values
            // work, and used as an index into objs. Output order follows the list: [2, 0] gives
            // objs[2] then objs[0]. A null or empty list gives an empty array.
            if (null != enumIndexList && enumIndexList.size > 0)
            {
                for (int i = 0; i < enumIndexList.size; ++i)
                {
                    T index = enumIndexList[i];
                    lstEnumObj.Add(objs[(int)System.Convert.ChangeType(index, TypeCode.Int32)]);
                }
            }

            return lstEnumObj.ToArray();
        }
        
        /// <summary>
        /// 设置按钮的状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="btns"></param>
        public static void SetBtnState(UIButtonColor.State state, params UIButton[] btns)
        {
            for (int i = 0; i < btns.Length; ++i )
            {
                UIButton btn = btns[i];
                if (null != btn)
                {
                    // Normal turns on all BoxColliders in the button's subtree, and Disabled turns
                    // them off. Any other state changes only the visual state and leaves input as
                    // it was. Null buttons are skipped.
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
        /// 设置游戏对象中心对齐
        /// </summary>
        /// <param name="showNum">显示上限</param>
        /// <param name="offset">偏移值</param>
        /// <param name="goes">需要中心对齐的游戏对象</param>
        public static void SnapItemsX(int showNum, int offset, params GameObject[] goes)
        {
            // 默认先隐藏所有对象
            SetActiveStatus(false, goes);

            // A showNum of 0 or less leaves every object hidden. Otherwise showNum is capped at
            // goes.Length, and only the first showNum objects are laid out and shown again; the
            // rest stay hidden.
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] showGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; ++i )
                {
                    showGoes[i] = goes[i];
                }

                // Pairs are placed from the outside in, at plus and minus half of this span,
                // stepping inward by offset each time. All the arithmetic is integer.
                int xPos = (showNum - 1) * offset;                                        // 最大偏移值

                int equalCount = -1;                                                                    // 对称的个数

                int posIndex = 0;
                if (showNum % 2 == 0)                                                             // 偶数个对象
                {
                    equalCount = showNum;				                                          // 中心点已有偶数个图片
                    posIndex = 0;                                                                     // 用于确定对应坐标系下的下标
                }
                else                                                                              // 奇数个对象
                {
                    equalCount = showNum - 1;                                                     // 中心点已有奇数个图片
                    // An odd count puts goes[0] at x 0, and the pairs start from index 1.
                    Vector3 pos = goes[0].transform.localPosition;
                    pos.x = 0;
                    goes[0].transform.localPosition = pos;                                        // X中心点坐标置为
                    posIndex = 1;
                }

                xPos /= 2;
                for (int i = 0; i < equalCount / 2; i++)                                          // 减少计算次数
                {
                    // 1:超过上下限 2：如果显示2个怎么显示,特殊化处理
                    if (xPos - offset / 2 >= 0)                                                // 超出范围后部分对齐
                    {
                        // Within each pair, the lower index goes right and the next one goes left.
                        // With showNum 4 and offset 100, 300/2 is 150: goes[0] gets 150 and
                        // goes[1] -150, then goes[2] 50 and goes[3] -50. With showNum 3, goes[0]
                        // sits at 0, goes[1] at 100 and goes[2] at -100. Only x changes.
                        Vector3 pos0 = goes[posIndex].transform.localPosition;                       // 排序后右
                        pos0.x = xPos;
                        goes[posIndex].transform.localPosition = pos0;

                        Vector3 pos1 = goes[posIndex + 1].transform.localPosition;                   // 排序后左
                        pos1.x = -xPos;
                        goes[posIndex + 1].transform.localPosition = pos1;

                        posIndex += 2;
                        xPos -= offset;
                    }
                }
                // Activation comes after positioning, so the shown objects appear already in
                // place.
                SetActiveStatus(true, showGoes);
            }
        }

        /// <summary>
        /// 设置游戏对象中心对齐
        /// </summary>
        /// <param name="showNum">显示上限</param>
        /// <param name="offset">偏移值</param>
        /// <param name="goes">需要中心对齐的游戏对象</param>
        public static void SnapItemsY(int showNum, int offset, params GameObject[] goes)
        {
            // 默认先隐藏所有对象
            SetActiveStatus(false, goes);

            // Mirrors SnapItemsX on the y axis. A count of 0 or less leaves all objects hidden,
            // and the count is capped at goes.Length.
            if (showNum > 0)
            {
                showNum = showNum > goes.Length ? goes.Length : showNum;
                GameObject[] showGoes = new GameObject[showNum];
                for (int i = 0; i < showNum; ++i)
                {
                    showGoes[i] = goes[i];
                }

                int yPos = (showNum - 1) * offset;                                        // 最大偏移值

                int equalCount = -1;                                                                    // 对称的个数

                int posIndex = 0;
                if (showNum % 2 == 0)                                                             // 偶数个对象
                {
                    equalCount = showNum;				                                          // 中心点已有偶数个图片
                    posIndex = 0;                                                                     // 用于确定对应坐标系下的下标
                }
                else                                                                              // 奇数个对象
                {
                    // An odd count puts goes[0] at y 0, and the pairs start from index 1.
                    equalCount = showNum - 1;                                                     // 中心点已有奇数个图片
                    Vector3 pos = goes[0].transform.localPosition;
                    pos.y = 0;
                    goes[0].transform.localPosition = pos;                                        // X中心点坐标置为
                    posIndex = 1;
                }

                yPos /= 2;
                for (int i = 0; i < equalCount / 2; i++)                                          // 减少计算次数
                {
                    // 1:超过上下限 2：如果显示2个怎么显示,特殊化处理
                    if (yPos - offset / 2 >= 0)                                                // 超出范围后部分对齐
                    {
                        // With showNum 5 and offset 40, 160/2 is 80: goes[1] gets 80 and goes[2]
                        // -80, then goes[3] 40 and goes[4] -40. The lower index of each pair takes
                        // the positive y, and x and z are kept.
                        Vector3 pos0 = goes[posIndex].transform.localPosition;                       // 排序后右
                        pos0.y = yPos;
                        goes[posIndex].transform.localPosition = pos0;

                        Vector3 pos1 = goes[posIndex + 1].transform.localPosition;                   // 排序后左
                        pos1.y = -yPos;
                        goes[posIndex + 1].transform.localPosition = pos1;

                        posIndex += 2;
                        yPos -= offset;
                    }
                }
                // Only the first showNum objects are activated, after they have been placed.
                SetActiveStatus(true, showGoes);
            }
        }
        #endregion
    }
}
