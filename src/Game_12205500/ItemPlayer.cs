/*
 * Plain data for one entry in a character choice list: its index, name, image number and whether
 * it is selected.
 */
using System;
using LitJson;
using UnityEngine;
namespace Game_12205500
{
    /// <summary>
    /// 角色选择结构
    /// </summary>
    public class ItemPlayer
    {
        public int Index;
        public string Name;
        public int ImageName;
        public bool IsChoose;
    }

}
