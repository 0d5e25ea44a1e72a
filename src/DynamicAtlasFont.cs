using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store atlas ,font, uiTexture name that should be load from nas
/// </summary>
public class DynamicAtlasFont : MonoBehaviour
{
    public List<string> atlasList = new List<string>();
    public List<string> fontList = new List<string>();
    public List<string> textureList = new List<string>();
    /// <summary>
    /// add atlas to panel
    /// </summary>
    /// <param name="atlasName"></param>
    public void AddAtlas(string atlasName)
    {
        if(!atlasList.Contains(atlasName))
            atlasList.Add(atlasName);
    }
    /// <summary>
    /// add font to panel
    /// </summary>
    /// <param name="fontName"></param>
    public void AddFont(string fontName)
    {
        if(!fontList.Contains(fontName))
            fontList.Add(fontName);
    }

    /// <summary>
    /// add textrue to panel
    /// </summary>
    /// <param name="texName"></param>
    public void AddTexture(string texName)
    {
        if (!textureList.Contains(texName))
            textureList.Add(texName);
    }
    /// <summary>
    /// get atlasList
    /// </summary>
    /// <returns></returns>
    public List<string> GetAtlasList()
    {
        // Returns a copy because the loaders remove entries as they consume the list.
        var aryAtlas = new List<string>(atlasList);
        return aryAtlas;
    }

    /// <summary>
    /// get fontList
    /// </summary>
    /// <returns></returns>
    public List<string> GetFontList()
    {
        var fontAry = new List<string>(fontList);
        return fontAry;
    }

    /// <summary>
    /// get textureList
    /// </summary>
    /// <returns></returns>
    public List<string> GetTextureList()
    {
        var texList = new List<string>(textureList);
        return texList;
    }
    /// <summary>
    /// clear all resouce list
    /// </summary>
    public void Clear()
    {
        fontList.Clear();
        atlasList.Clear();
        textureList.Clear();
    }

    /// <summary>
    /// Takes the last three characters of the first name, over atlases, then fonts, then textures,
    /// that parse as an integer; e.g. "Main_205" gives 205, none found gives 101.
    /// </summary>
    public int CheckSkinId()
    {
        int game_skin_id = 101;
        var tempList = new List<string>();
        for (int i = 0; i < atlasList.Count; i++)
        {
            tempList.Add(atlasList[i]);
        }
        for (int i = 0; i < fontList.Count; i++)
        {
            tempList.Add(fontList[i]);
        }
        for (int i = 0; i < textureList.Count; i++)
        {
            tempList.Add(textureList[i]);
        }
        for (int i = 0; i < tempList.Count; i++)
        {
            string str = tempList[i];

            // Names of three characters or fewer are skipped, so "205" alone does not count.
            if (str.Length > 3)
            {
                string strSkinId = str.Substring(str.Length - 3);
                int skinid;
                bool isSuccess = int.TryParse(strSkinId, out skinid);
                if (isSuccess)
                {
                    game_skin_id = skinid;
                    break;
                }
            }
        }
        return game_skin_id;
    }
}
