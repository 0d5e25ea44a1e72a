/*
 * Base behaviour for NGUI panels and elements. Awake runs a fixed sequence: it caches state, calls
 * the subclass hooks, binds dynamically loaded atlases, fonts and textures, and then registers the
 * instance in a shared static list. Subclasses override the empty virtual hooks (OnAwake, InitUI,
 * OnStart, OnUIEnable, OnUIDisable, OnUIDestory, OnLanguageChanged) instead of the Unity messages,
 * which stay private here. The static list lets LanguageChange reach every registered instance,
 * and OnDestroy takes each instance back out of it.
 */
using System;
using UnityEngine;

/// <summary>
/// Common used component for all ui pannel and element
/// </summary>
public class BaseUI : MonoBehaviour, ILanguageChange, IUIAnimation
{
    /// <summary>
    /// Cached in Awake before any hook runs, so subclasses and the binding callbacks can use it
    /// from OnAwake onward.
    /// </summary>
    protected Transform mTran;
    /// <summary>
    /// Seeded from activeSelf in Awake and rewritten by SetVisible; IsVisible does not read it.
    /// </summary>
    protected bool mIsVisible = false;
    public bool mIsDeleteTexture = true;
    public bool mIsDeleteAtlas = true;
    public bool mIsDeleteFont = true;
    /// <summary>
    /// Shared by every subclass: filled in Awake, emptied per instance in OnDestroy, and swept of
    /// destroyed entries by LanguageChange.
    /// </summary>
    public static BetterList<BaseUI> mBaseUIList = new BetterList<BaseUI>();

    #region Monobehavior functions
    void Awake()
    {
        mTran = transform;
        mIsVisible = this.gameObject.activeSelf;
        OnAwake();
        // Binding starts before InitUI and OnLanguageChanged run; whether the loaded resources are
        // already assigned by then depends on when the loader invokes the callbacks.
        OnDynamicBindAtlas();
        //auto bind language text when awake
        InitUI();
        OnLanguageChanged();
        // Registered last, so LanguageChange only reaches instances whose Awake got this far.
        mBaseUIList.Add(this);
    }

    void Start()
    {
        OnStart();
    }
    void OnEnable()
    {
        OnUIEnable();
    }
    void OnDisable()
    {
        OnUIDisable();
    }
    /// <summary>
    /// binding ui element atlas
    /// </summary>
    protected virtual void OnDynamicBindAtlas()
    {
        //find component
        var atlasFont = GetComponent<DynamicAtlasFont>();
        // Objects without DynamicAtlasFont keep whatever atlases, fonts and textures they were
        // serialized with.
        if (null == atlasFont)
        {
            return;
        }
        //bind sprite
        if (atlasFont.atlasList.Count > 0)
        {
            // Runs after every listed atlas has been loaded. Each UISprite that carries a
            // SaveSetAtlas with a non-empty name is pointed at the cached atlas of that name;
            // other sprites are left as they are.
            Action callBack = () =>
           {
               var sprites = new BetterList<UISprite>();
               CommonManager.GetSelfComponent<UISprite>(mTran, sprites);
               for (int i = 0; i < sprites.size; i++)
               {
                   var save = sprites[i].GetComponent<SaveSetAtlas>();
                   if (null != save)
                   {
                       if (string.IsNullOrEmpty(save.mUIResName))
                           continue;
                       sprites[i].atlas = DynamicUILoad.Instance.GetAtlas(save.mUIResName);
                   }

               }
           };

            uint skinId = 0;
            // GetAtlasList passes a copy, because LoadAllAtlas removes names from the list it is
            // given as it walks through it.
            DynamicUILoad.Instance.LoadAllAtlas(atlasFont.GetAtlasList(), callBack, skinId);
        }
        if (atlasFont.fontList.Count > 0)
        {
            Action fontLoadEnd = () =>
                    {
                        //bind UILabel
                        var labels = new BetterList<UILabel>();
                        CommonManager.GetSelfComponent<UILabel>(mTran, labels);
                        for (int i = 0; i < labels.size; i++)
                        {
                            var save = labels[i].GetComponent<SaveSetAtlas>();
                            if (null != save)
                            {
                                if (string.IsNullOrEmpty(save.mUIResName))
                                    continue;
                                labels[i].bitmapFont = DynamicUILoad.Instance.GetFont(save.mUIResName);
                            }

                        }
                    };
            DynamicUILoad.Instance.LoadAllFont(atlasFont.GetFontList(), fontLoadEnd);
        }
        if (atlasFont.textureList.Count > 0)
        {
            Action textureLoadEnd = () =>
            {
                var uiTextures = new BetterList<UITexture>();
                CommonManager.GetSelfComponent<UITexture>(mTran, uiTextures);
                for (int i = 0; i < uiTextures.size; i++)
                {
                    var save = uiTextures[i].GetComponent<SaveSetAtlas>();
                    if (null != save)
                    {
                        // Textures are assigned whenever a SaveSetAtlas is present; GetTexture
                        // returns null for any name that is not in the cache.
                        uiTextures[i].mainTexture = DynamicUILoad.Instance.GetTexture(save.mUIResName);
                    }

                }
            };

            DynamicUILoad.Instance.LoadAllUITexture(atlasFont.GetTextureList(), textureLoadEnd);
        }

    }
    protected virtual void InitUI()
    {

    }
    protected virtual void OnAwake()
    {

    }
    protected virtual void OnStart()
    {

    }
    protected virtual void OnUIDestory()
    {

    }
    protected virtual void OnUIEnable()
    {
        
    }
    protected virtual void OnUIDisable()
    { 
    
    }
    void OnDestroy()
    {
        OnUIDestory();
        // Unregisters the instance so LanguageChange stops calling into it.
        mBaseUIList.Remove(this);
    }

    #endregion
    protected virtual void SetVisible(bool isVisible)
    {
        //temp enable process
        mIsVisible = isVisible;
        // Skips the SetActive call when the GameObject is already in the requested state.
        if (gameObject.activeSelf != mIsVisible)
        {
            gameObject.SetActive(mIsVisible);
        }
    }
    /// <summary>
    /// if ui is visible
    /// </summary>
    /// <returns></returns>
    public bool IsVisible()
    {
        // Reads the live GameObject through NGUI rather than mIsVisible, so it also reflects
        // activation changes made outside SetVisible.
        return NGUITools.GetActive(this.gameObject);
    }
    #region Responding From TextManager

    public virtual void OnLanguageChanged()
    {
    }

    #endregion
    #region ani
    //动画入口。
    public virtual void AniIn(EventDelegate.Callback callBack)
    {

    }

    public virtual void AniOut(EventDelegate.Callback callBack)
    {

    }
    #endregion

    #region
    public static void LanguageChange()
    {
        BaseUI baseUI = null;
        for (int i = 0; i < mBaseUIList.size; i++)
        {
            baseUI = mBaseUIList[i];
            if (baseUI == null)
            {
                // Destroyed instances compare equal to null under Unity's overload. Removing them
                // and stepping i back keeps the next entry from being skipped: removing index 2
                // shifts the old index 3 into slot 2, which the loop then visits.
                mBaseUIList.RemoveAt(i);
                i--;
                continue;
            }
            if (baseUI != null)
            {
                baseUI.OnLanguageChanged();
            }
        }
    }

    #endregion
}
