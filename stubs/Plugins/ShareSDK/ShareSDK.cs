// Sign-in and share stand-in for the ShareSDK plugin: every request succeeds on the next frame through the handlers; the user id comes from platform and device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType { QQ, WeChat, WeChatMoments }

	public enum ResponseState { Success, Fail, Cancel }

	public enum ContentType { Webpage }

	public class DevInfo
	{
		public bool Enable;
		public string AppId;
		public string AppSecret;
		public bool BypassApproval;
	}

	public class WeChat : DevInfo { }
	public class WeChatMoments : DevInfo { }
	public class WeChatFavorites : DevInfo { }

	public class DevInfoSet
	{
		public WeChat wechat;
		public WeChatMoments wechatMoments;
		public WeChatFavorites wechatFavorites;
	}

	public class ShareContent
	{
		internal readonly Hashtable fields = new Hashtable();

		public void SetTitle(string title) { fields["title"] = title; }
		public void SetText(string text) { fields["text"] = text; }
		public void SetUrl(string url) { fields["url"] = url; }
		public void SetImageUrl(string imageUrl) { fields["imageUrl"] = imageUrl; }
		public void SetShareType(int shareType) { fields["type"] = shareType; }
	}

	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

		public string appKey;
		public DevInfoSet devInfo;
		public EventHandler authHandler;
		public EventHandler showUserHandler;
		public EventHandler shareHandler;

		readonly HashSet<PlatformType> authorized = new HashSet<PlatformType>();
		readonly Queue<Action> answers = new Queue<Action>();
		int lastReqID;

		public void Init()
		{
			// Only logs. The real ShareSDK Init hands the app key and devInfo to the native SDK.
			Debug.Log("ShareSDK stand-in: init, appKey " + appKey);
		}

		/// <summary>Whether the platform's app is installed: always, here.</summary>
		public bool IsClientValid(PlatformType type)
		{
			return true;
		}

		public bool IsAuthorized(PlatformType type)
		{
			return authorized.Contains(type);
		}

		public int Authorize(PlatformType type)
		{
			int reqID = ++lastReqID;
			// No user is asked. The real Authorize opens the platform's sign-in, which can answer
			// Fail or Cancel.
			answers.Enqueue(() =>
			{
				authorized.Add(type);
				Reply(authHandler, reqID, type, GetAuthInfo(type));
			});
			return reqID;
		}

		public void CancelAuthorize(PlatformType type)
		{
			authorized.Remove(type);
		}

		/// <summary>userID, userName, userGender of the signed-in user; empty while not authorized.</summary>
		public Hashtable GetAuthInfo(PlatformType type)
		{
			Hashtable info = new Hashtable();
			if (authorized.Contains(type))
			{
				info["userID"] = UserId(type);
				info["userName"] = NickName(type);
				// Gender is always "m" here, while the real SDK reports what the platform has for
				// the user.
				info["userGender"] = "m";
			}
			return info;
		}

		public int GetUserInfo(PlatformType type)
		{
			int reqID = ++lastReqID;
			answers.Enqueue(() =>
			{
				Hashtable user = new Hashtable();
				user["openid"] = UserId(type);
				user["nickname"] = NickName(type);
				Reply(showUserHandler, reqID, type, user);
			});
			return reqID;
		}

		public int ShareContent(PlatformType type, ShareContent content)
		{
			int reqID = ++lastReqID;
			Hashtable shared = (Hashtable)content.fields.Clone();
			answers.Enqueue(() => Reply(shareHandler, reqID, type, shared));
			return reqID;
		}

		static void Reply(EventHandler handler, int reqID, PlatformType type, Hashtable data)
		{
			if (handler != null)
				handler(reqID, ResponseState.Success, type, data);
		}

		void Update()
		{
			for (int n = answers.Count; n > 0; n--)
				answers.Dequeue()();
		}

		/// <summary>32 hex digits from the platform and SystemInfo.deviceUniqueIdentifier: the same user on every run of one device.</summary>
		static string UserId(PlatformType type)
		{
			byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(type + ":" + SystemInfo.deviceUniqueIdentifier));
			return Convert.ToHexString(hash).ToLowerInvariant();
		}

		static string NickName(PlatformType type)
		{
			return type + UserId(type).Substring(0, 4);
		}
	}
}
