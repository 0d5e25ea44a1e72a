/*
 * Keeps a table from button name strings to BtnFun delegates for six handlers, each of which only
 * logs its own name. The table is filled in Awake, so a lookup made before Awake has run on this
 * instance finds nothing.
 */
using UnityEngine;
using System.Collections.Generic;
public class ItemManager : MonoBehaviour {
    public ItemButton m_test;
    public Dictionary<string, BtnFun> ListFunc = new Dictionary<string,BtnFun>();
    void Awake()
    {
        // Dictionary.Add throws on a duplicate key, so every name added here must be distinct.
        ListFunc.Add("Button_Set",new BtnFun(Button_Set));
        ListFunc.Add("Button_ID", new BtnFun(Button_ID));
        ListFunc.Add("Button_Fimaly", new BtnFun(Button_Fimaly));
        ListFunc.Add("Button_Bank", new BtnFun(Button_Bank));
        ListFunc.Add("Button_Recharge", new BtnFun(Button_Recharge));
        ListFunc.Add("Button_PlayerInfo", new BtnFun(Button_PlayerInfo));
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Button_Set()
    {
        Debug.Log("Button_Set");
    }
    public void Button_ID()
    {
        Debug.Log("Button_ID");
    }
    public void Button_Fimaly()
    {
        Debug.Log("Button_Fimaly");
    }
    public void Button_Bank()
    {
        Debug.Log("Button_Bank");
    }
    public void Button_Recharge()
    {
        Debug.Log("Button_Recharge");
    }
    public void Button_PlayerInfo()
    {
        Debug.Log("Button_PlayerInfo");
    }
}
