/*
 * Singleton cache of NGUI atlases, fonts and textures, keyed by resource name and loaded from
 * asset bundles through CommonManager. A name maps to a bundle path as folder plus name plus .u3d,
 * so atlas X becomes /Atlas/X.u3d. The one-argument getters only read the caches. The callback
 * getters hand back a cached entry at once, or else load it, cache it and then forward it. The
 * LoadAll methods drain a list one name at a time, start each load from the previous load's
 * completion callback, and run the final action once the list is empty; this lets BaseUI bind
 * resources after a whole set is ready.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// dynamic ui loading
/// </summary>
public class DynamicUILoad : TSingleton<DynamicUILoad>
{
    /// cache all panel font
    private Dictionary<string, UIFont> mFontDic = new Dictionary<string, UIFont>();

    /// cache all panel atlas
    private Dictionary<string, UIAtlas> mAtlasDic = new Dictionary<string, UIAtlas>();

    // cache all panel texture
    private Dictionary<string, Texture> mUITextureDic = new Dictionary<string, Texture>();


    /// atlas relative path
    private string mAtlasPath = "/Atlas/";

    /// font relative path
    private string mFontPath = "/Font/";

    /// texture relative path
    private string mTexturePath = "/UITexture/";


    public DynamicUILoad()
    {
        mFontDic.Clear();
        mAtlasDic.Clear();
        mUITextureDic.Clear();
    }
    public void Initilize()
    {

    }
    /// <summary>
    /// Destroys every cached font and atlas object with DestroyImmediate and then empties those two
    /// dictionaries, so later lookups for those names return null until they are loaded again.
    /// </summary>
    public void Clear()
    {
        if (mFontDic != null)
        {
            var valueList = new List<UIFont>(mFontDic.Values);
            while (valueList.Count > 0)
            {
                UnityEngine.Object.DestroyImmediate(valueList[0]);
                valueList.RemoveAt(0);
            }
            mFontDic.Clear();
        }

        if (mAtlasDic != null)
        {
            var valueList = new List<UIAtlas>(mAtlasDic.Values);
            while (valueList.Count > 0)
            {
                UnityEngine.Object.DestroyImmediate(valueList[0]);
                valueList.RemoveAt(0);
            }
            mAtlasDic.Clear();
        }
    }

    public bool IsContainAtlas(string keyName)
    {
        return mAtlasDic.ContainsKey(keyName);
    }

    public bool IsContainFont(string keyName)
    {
        return mFontDic.ContainsKey(keyName);
    }

    public bool IsContainTexture(string keyName)
    {
        return mUITextureDic.ContainsKey(keyName);
    }

    /// <summary>
    /// get atlas
    /// </summary>
    /// <param name="atlasName"></param>
    public UIAtlas GetAtlas(string atlasName)
    {
        // Returns null rather than throwing for an unknown name. Nothing is loaded here, so the
        // atlas must be loaded first, as BaseUI does before reading from its LoadAllAtlas
        // callback.
        if (mAtlasDic.ContainsKey(atlasName))
        {
            return mAtlasDic[atlasName];
        }
        return null;

    }
    /// <summary>
    /// get font
    /// </summary>
    /// <param name="fontName"></param>
    public UIFont GetFont(string fontName)
    {
        if (mFontDic.ContainsKey(fontName))
        {
            return mFontDic[fontName];
        }
        return null;
    }
    /// <summary>
    /// 获取UI Texture
    /// </summary>
    /// <param name="texName"></param>
    /// <returns></returns>
    public Texture GetTexture(string texName)
    {
        if (mUITextureDic.ContainsKey(texName))
        {
            return mUITextureDic[texName];
        }
        return null;
    }
    /// <summary>
    /// 获取Atlas字体资源
    /// </summary>
    /// <param name="atlasName"></param>
    /// <param name="AtlasRes"></param>
    public void GetAtlas(string atlasName, Action<UIAtlas> AtlasRes)
    {
        // An empty name returns without ever invoking AtlasRes, so a caller waiting on the
        // callback receives nothing.
        if (string.IsNullOrEmpty(atlasName))
            return;
        if (mAtlasDic.ContainsKey(atlasName))
        {
            // A cache hit invokes the callback immediately, before this method returns.
            AtlasRes(mAtlasDic[atlasName]);
        }
        else
        {
            Action<UIAtlas> tempAtlasRes = (atlas) =>
            {
                // The cache is checked again on completion because another request for the same
                // name may have filled it while this load was running. The first stored atlas is
                // kept, but this callback still receives the newly loaded one.
                if (!mAtlasDic.ContainsKey(atlasName))
                {
                    mAtlasDic.Add(atlasName, atlas);
                }
                AtlasRes(atlas);
            };
            // Always loads from the fixed /Atlas/ folder with isCommon true and GameId 0;
            // GetAtlasRes is the variant that takes the folder and flag from the caller.
            LoadAtlas(true, mAtlasPath + atlasName + ".u3d", atlasName, tempAtlasRes);
        }
    }
    /// <summary>
    /// 获取Font资源
    /// </summary>
    /// <param name="fontName"></param>
    /// <param name="FontRes"></param>
    public void GetFont(string fontName, Action<UIFont> FontRes)
    {
        if (string.IsNullOrEmpty(fontName))
            return;
        if (mFontDic.ContainsKey(fontName))
        {
            FontRes(mFontDic[fontName]);
        }
        else
        {
            Action<UIFont> tempFontRes = (font) =>
            {
                if (!mFontDic.ContainsKey(fontName))
                {
                    mFontDic.Add(fontName, font);
                }
                FontRes(font);
            };
            // Same flow as GetAtlas, using the /Font/ folder.
            LoadFont(true, mFontPath + fontName + ".u3d", fontName, tempFontRes);
        }
    }

    /// <summary>
    /// 获取UITexture资源
    /// </summary>
    /// <param name="texName"></param>
    /// <param name="TexRes"></param>
    public void GetTexture(string texName, Action<Texture> TexRes)
    {
        if (string.IsNullOrEmpty(texName))
            return;
        if (mUITextureDic.ContainsKey(texName))
        {
            TexRes(mUITextureDic[texName]);
        }
        else
        {
            Action<Texture> tempTexRes = (tex) =>
            {
                if (!mUITextureDic.ContainsKey(texName))
                {
                    mUITextureDic.Add(texName, tex);
                }
                TexRes(tex);
            };
            // Textures load from /UITexture/; unlike atlases and fonts, the texture loader takes
            // no name argument.
            LoadUITexture(true, mTexturePath + texName + ".u3d", tempTexRes);
        }
    }

    /// <summary>
    /// 加载单个ATLAS资源
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    /// <param name="atlasName"></param>
    /// <param name="action"></param>
    /// <param name="GameId"></param>
    public void LoadAtlas(bool isCommon, string relativePath, string atlasName, Action<UIAtlas> action = null, uint GameId = 0)
    {
        // Forwards the call unchanged; finding the bundle, loading it and deciding when the
        // callback fires are all handled by CommonManager.
        CommonManager.CreateAtlasFromAssetBundleImmediate(isCommon, relativePath, atlasName, action, GameId);
    }
    /// <summary>
    /// 加载单个Font资源
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    /// <param name="fontName"></param>
    /// <param name="action"></param>
    /// <param name="GameId"></param>
    public void LoadFont(bool isCommon, string relativePath, string fontName, Action<UIFont> action = null, uint GameId = 0)
    {
        CommonManager.CreateFontFromAssetBundleImmediate(isCommon, relativePath, fontName, action, GameId);
    }

    /// <summary>
    /// 加载单个UITexture资源
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    /// <param name="action"></param>
    /// <param name="GameId"></param>
    public void LoadUITexture(bool isCommon, string relativePath, Action<Texture> action = null, uint GameId = 0)
    {
        CommonManager.CreateTextureFromAssetsBundleImmediate(isCommon, relativePath, action, GameId);
    }
    /// <summary>
    /// 加载界面全部的Atlas资源
    /// </summary>
    /// <param name="atlasList"></param>
    /// <param name="GameId"></param>
    public void LoadAllAtlas(List<string> atlasList, Action action = null, uint gameID = 0)
    {
        // The list is consumed in place: each step removes its first name before loading it, so
        // the caller's list ends up empty. With [A, B], A is removed and loaded, its completion
        // calls LoadAllAtlas with [B], B is then loaded, and the empty list runs action. A null or
        // empty list runs action at once.
        if (atlasList != null && atlasList.Count > 0)
        {
            string atlasName = atlasList[0];
            atlasList.RemoveAt(0);
            Action atlasLoadEnd = () =>
            {
                this.LoadAllAtlas(atlasList, action, gameID);
            };

            LoadAtlas(atlasName, atlasLoadEnd, gameID);
        }
        else if (action != null)
        {
            action();
        }
    }

    private void LoadAtlas(string atlasName, Action action = null, uint gameID = 0)
    {
        // Names that are empty or already cached are skipped but still call action, so a blank or
        // repeated entry does not stall the LoadAll chain.
        if (!string.IsNullOrEmpty(atlasName) && !mAtlasDic.ContainsKey(atlasName))
        {
            Action<UIAtlas> AtlasLoadEnd = delegate(UIAtlas font)
            {
                if (!mAtlasDic.ContainsKey(atlasName))
                {
                    mAtlasDic.Add(atlasName, font);
                }
                else
                {
                    // Reached when the name was cached after this load started; the existing atlas
                    // is kept and the new one is not stored.
                    Debug.LogError("Atlas arealy exist " + atlasName);
                }
                if (action != null)
                {
                    // Calling action only after the atlas is stored means the next step, and
                    // finally the LoadAll action, find it in the cache.
                    action();
                }
            };
            LoadAtlas(true, mAtlasPath + atlasName + ".u3d", atlasName, AtlasLoadEnd,  gameID);
        }
        else if (action != null)
        {
            action();
        }
    }
    /// <summary>
    /// 加载界面全部的Font资源
    /// </summary>
    /// <param name="fontList"></param>
    /// <param name="GameId"></param>
    public void LoadAllFont(List<string> fontList, Action action = null, uint GameId = 0)
    {
        // Follows the LoadAllAtlas pattern: the list is drained from the front, and each font
        // starts loading only after the previous font's callback.
        if (fontList != null && fontList.Count > 0)
        {
            string fontName = fontList[0];
            fontList.RemoveAt(0);
            Action fontLoadEnd = () =>
            {
                this.LoadAllFont(fontList, action, GameId);
            };
            LoadFont(fontName, fontLoadEnd, GameId);

        }
        else if (action != null)
        {
            action();
        }
    }

    private void LoadFont(string fontName, Action action = null, uint GameId = 0)
    {
        // Empty or already-cached font names call action straight away, which keeps the chain
        // moving.
        if (!string.IsNullOrEmpty(fontName) && !mFontDic.ContainsKey(fontName))
        {
            Action<UIFont> fontLoadEnd = ((UIFont font) =>
            {
                if (!mFontDic.ContainsKey(fontName))
                {
                    mFontDic.Add(fontName, font);
                }
                else
                {
                    Debug.LogError("Font arealy exist " + fontName);
                }
                if (action != null)
                {
                    action();
                }
            });
            LoadFont(true, mFontPath + fontName + ".u3d", fontName, fontLoadEnd, GameId);
        }
        else if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// 加载界面全部的UITexture资源
    /// </summary>
    /// <param name="textureList"></param>
    /// <param name="GameId"></param>
    public void LoadAllUITexture(List<string> textureList, Action action = null, uint gameID = 0)
    {
        // Same draining chain as LoadAllAtlas, applied to textures.
        if (textureList != null && textureList.Count > 0)
        {
            string texName = textureList[0];
            textureList.RemoveAt(0);
            Action textureLoadEnd = () =>
            {
                this.LoadAllUITexture(textureList, action, gameID);
            };
            LoadUITexture(texName, textureLoadEnd, gameID);
        }
        else if (action != null)
        {
            action();
        }
    }

    private void LoadUITexture(string texName, Action action = null, uint gameID = 0)
    {
        if (!string.IsNullOrEmpty(texName) && !mUITextureDic.ContainsKey(texName))
        {
            Action<Texture> textureLoadEnd = ((Texture font) =>
            {
                if (!mUITextureDic.ContainsKey(texName))
                {
                    mUITextureDic.Add(texName, font);
                }
                else
                {
                    Debug.LogError("Texture arealy exist " + texName);
                }
                if (action != null)
                {
                    action();
                }
            });
            LoadUITexture(true, mTexturePath + texName + ".u3d", textureLoadEnd, gameID);
        }
        else if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// 获取Atlas字体资源
    /// </summary>
    /// <param name="atlasName"></param>
    /// <param name="AtlasRes"></param>
    public void GetAtlasRes(bool isCommon, string path, string atlasName, Action<UIAtlas> AtlasRes)
    {
        // Same caching flow as GetAtlas, but the caller chooses the bundle folder and the isCommon
        // flag. The path is joined directly to the name, so it must carry its own separators:
        // "/Atlas/" plus X gives /Atlas/X.u3d.
        if (string.IsNullOrEmpty(atlasName))
            return;
        if (mAtlasDic.ContainsKey(atlasName))
        {
            AtlasRes(mAtlasDic[atlasName]);
        }
        else
        {
            Action<UIAtlas> tempAtlasRes = (atlas) =>
            {
                if (!mAtlasDic.ContainsKey(atlasName))
                {
                    mAtlasDic.Add(atlasName, atlas);
                }
                AtlasRes(atlas);
            };
            LoadAtlas(isCommon, path + atlasName + ".u3d", atlasName, tempAtlasRes);
        }
    }
    /// <summary>
    /// 获取Font资源
    /// </summary>
    /// <param name="fontName"></param>
    /// <param name="FontRes"></param>
    public void GetFontRes(bool isCommon, string path, string fontName, Action<UIFont> FontRes)
    {
        // Font counterpart of GetAtlasRes. The cache key is the bare name, so the same name loaded
        // from two different paths shares one entry.
        if (string.IsNullOrEmpty(fontName))
            return;
        if (mFontDic.ContainsKey(fontName))
        {
            FontRes(mFontDic[fontName]);
        }
        else
        {
            Action<UIFont> tempFontRes = (font) =>
            {
                if (!mFontDic.ContainsKey(fontName))
                {
                    mFontDic.Add(fontName, font);
                }
                FontRes(font);
            };
            LoadFont(isCommon, path + fontName + ".u3d", fontName, tempFontRes);
        }
    }

    /// <summary>
    /// 获取UITexture资源
    /// </summary>
    /// <param name="texName"></param>
    /// <param name="TexRes"></param>
    public void GetTextureRes(bool isCommon, string path, string texName, Action<Texture> TexRes)
    {
        // Texture counterpart of GetAtlasRes; GameId is left at its default of 0.
        if (string.IsNullOrEmpty(texName))
            return;
        if (mUITextureDic.ContainsKey(texName))
        {
            TexRes(mUITextureDic[texName]);
        }
        else
        {
            Action<Texture> tempTexRes = (tex) =>
            {
                if (!mUITextureDic.ContainsKey(texName))
                {
                    mUITextureDic.Add(texName, tex);
                }
                TexRes(tex);
            };
            LoadUITexture(isCommon, path + texName + ".u3d", tempTexRes);
        }
    }
}
