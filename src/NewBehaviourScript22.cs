/*
 * Awake applies the skin ID to ConfigInfo and initializes the text manager. The other methods wrap
 * a string into the label at a fixed width, spin an empty loop, and log the length of part of an
 * MD5 hash.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using System.Text;

public class NewBehaviourScript22 : MonoBehaviour {
	public UILabel mLabel;
	public int mSkinID = 110;
	void Awake()
	{       
		int m_mSkinID = mSkinID;
		ConfigInfo.UISkinID = m_mSkinID;
		ConfigInfo.Name_Hall = ConfigInfo.BaseName_Hall + "_" + m_mSkinID;
		TSingleton<TextManager>.Instance.Init();
	}	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	[ContextMenu("CreateTextLabel")]
	void CreateTextLabel(string value)
	{
		mLabel.spacingY = 0;
		mLabel.fontSize = 30;
		mLabel.pivot = UIWidget.Pivot.TopLeft;
		// WrapText reads these static settings, so they are copied from the label first; the huge
		// region height leaves width as the only limit.
		NGUIText.fontSize = mLabel.fontSize;
		NGUIText.fontStyle = mLabel.fontStyle;
		NGUIText.finalSize = mLabel.fontSize;
		NGUIText.dynamicFont = mLabel.trueTypeFont;
		NGUIText.finalLineHeight = mLabel.fontSize + mLabel.spacingY;
		NGUIText.rectWidth = 430;
		NGUIText.regionWidth = 430;
		NGUIText.rectHeight = 100000;
		NGUIText.regionHeight = 100000;
		string m_sTest = string.Empty;
		NGUIText.WrapText(value, out m_sTest);
		mLabel.text = m_sTest;
	}

	void TextMethod()
	{
				for (int i = 0;i<1000000000;i++)
				{
		
				}
	}

	void MD5Test()
	{
		string m_sSource = "sampleuser111";
		byte[] m_bSource = System.Text.Encoding.UTF8.GetBytes(m_sSource);
		MD5 m_cMD5 = MD5.Create();
		byte[] m_bHash = m_cMD5.ComputeHash(m_bSource);
		string m_sResult = string.Empty;
		// Takes 8 hash bytes from index 4; BitConverter joins them as dash-separated hex pairs, so
		// after the dashes are removed the logged length is 16.
		m_sResult = BitConverter.ToString(m_bHash, 4, 8);
		m_sResult = m_sResult.Replace("-", string.Empty);
		Debug.LogError("length " + m_sResult.Length);
	}


}
