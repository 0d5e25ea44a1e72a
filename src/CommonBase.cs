/*
 * Base MonoBehaviour for the hall games: shared player info, empty network hooks for subclasses to
 * override, message boxes through UIManager, and loading of the chat phrase list from the current
 * room's Message.xml into the GameBase list.
 */
using System.Collections.Generic;
using System.Security;
using UnityEngine;

public class CommonBase : MonoBehaviour
{
	/// <summary>
	/// Static, so every CommonBase instance reads and writes the same player record through
	/// MyUserInfo.
	/// </summary>
	public static SUserBaseInfo _MyUserInfo = new SUserBaseInfo();

	public SUserBaseInfo MyUserInfo
	{
		get { return _MyUserInfo; }
		set { _MyUserInfo = value; }
	}

	/// <summary>
	/// Empty here; a game overrides it to receive its messages.
	/// </summary>
	public virtual void HandleData(NetMessageHead headStruct, byte[] mainData)
	{
	}

	public virtual void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
	{
	}

	public virtual void OnApplicationQuit()
	{
	}

	public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm = true)
	{
		TSingleton<UIManager>.Instance.ShowNotifyMessage(msg, confirmEvent, isOnlyConfirm);
	}

	public void DestroyGameObject(GameObject destroyGO)
	{
		Destroy(destroyGO);
	}

	protected void LoadChatMessageConfigXML()
	{
		// The cast throws InvalidCastException unless this object is a GameBase. Entries are
		// appended without clearing, so a second call duplicates them.
		List<ChatMessageConfig> messageConfigList = ((GameBase)this).MessageConfigList;
		string xmlUrl = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + "/Common/Config/Message.xml";
		string content = CommonManager.GetFileData(xmlUrl);
		// An empty result adds nothing.
		if (content != string.Empty)
		{
			Mono.Xml.SecurityParser p = new Mono.Xml.SecurityParser();
			p.LoadXml(content);
			SecurityElement sele = p.ToXml();
			if (sele != null)
			{
				foreach (SecurityElement childele in sele.Children)
				{
					// Only item elements count; an attribute that is absent comes back as null
					// from SecurityElement.Attribute.
					if (childele.Tag.Equals("item"))
					{
						ChatMessageConfig message = new ChatMessageConfig();
						message.Key = childele.Attribute("key");
						message.ManMsg = childele.Attribute("manmsg");
						message.WomMsg = childele.Attribute("wommsg");
						message.Yuyin = childele.Attribute("yuyin");
						messageConfigList.Add(message);
					}
				}
			}
		}
	}
}
