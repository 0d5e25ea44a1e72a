/*
 * Plays a frame-by-frame sprite animation on this object's SpriteRenderer, timed by Time.time
 * rather than by counting frames. Play filters and stores the sprites and records the start time
 * and total duration. Update turns elapsed time into a frame index for Show, and calls Finish once
 * the duration has passed. Finish either stops the clip and raises FinishHandler, or calls Play
 * again when the clip loops. The setters, LookAt and Show raise Dirty, and Update clears it
 * through RefreshTransfrom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorriZa_10003100
{
	public class AnimClipSpriteRander_10003100 : MonoBehaviour
	{
		#region ClassMember
		/// <summary>
		/// Filtered frames of the current clip; every Play replaces it with a new list.
		/// </summary>
		private List<Sprite> _imagesSprite = new List<Sprite>();

		/// <summary>
		/// 精灵宏指定位置
		/// </summary>
		[SerializeField]
		private Vector2 _position;

		/// <summary>
		/// 精灵偏移
		/// </summary>
		[SerializeField]
		private Vector2 _offset;

		/// <summary>
		/// 精灵锚点
		/// </summary>
		[SerializeField]
		private Vector2 _anchor;

		/// <summary>
		/// 动画速度
		/// </summary>
		public float Velocity = 1f;

		[HideInInspector]
		public bool IsBoxCollider = false;

		/// <summary>
		/// 精灵
		/// </summary>
		private SpriteRenderer _sprite;

		/// <summary>
		/// 是否要刷新显示层级
		/// </summary>
		[SerializeField]
		public bool Dirty = false;

		/// <summary>
		/// 索引
		/// </summary>
		private int _index = -1;

		/// <summary>
		/// 是否展示最后一帧
		/// </summary>
		private bool _isShowLastFrame;

		/// <summary>
		/// 名字前缀匹配
		/// </summary>
		private string _namePrefix;

		/// <summary>
		/// 帧间隔
		/// </summary>
		private float _duration;
		/// <summary>
		/// Seconds per frame. Update divides elapsed time by it, and Show does nothing while it is
		/// zero, which is its value after Stop or after a non-looping clip finishes.
		/// </summary>
		private float _frameTime;

		/// <summary>
		/// Time.time at the last Play; Update and RemainTime measure elapsed time from here.
		/// </summary>
		private float _startTime = 0;

		private bool _isLoop = false;

		#endregion

		#region  Properties

		/// <summary> 位置</summary>
		public virtual Vector2 Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
				SetDirty();
			}
		}
		/// <summary> 偏离度</summary>
		public Vector2 Offset
		{
			get
			{
				return this._offset;
			}
			set
			{
				this._offset = value;
				this.SetDirty();
			}

		}

		/// <summary> 锚点 </summary>
		public Vector2 Anchor
		{
			get
			{
				return this._anchor;
			}
			set
			{
				this._anchor = value;
				this.SetDirty();
			}
		}

		/// <summary> 是否播放</summary>

		public bool IsPlay { get; private set; }

		/// <summary>剩余播放时间,单位秒时间</summary>
		public float RemainTime
		{
			get
			{
				// A negative duration reports -1. Otherwise, a 0.8 s duration with 0.3 s elapsed
				// gives 0.5; after Stop the duration is 0, so the result goes negative.
				if (this._duration < 0) return -1;

				return this._duration - (Time.time - this._startTime);
			}
		}
		#endregion
		public AnimClipSpriteRander_10003100()
		{
			this.IsPlay = false;

			this._anchor = Vector2.zero;

			this._duration = 0;
		}
		/// <summary>
		/// 播放动画
		/// </summary>
		/// <param name="spriteImages">精灵列表</param>
		/// <param name="frameTime">时间间隔</param>
		/// <param name="isLoop">是否循环</param>
		/// <param name="namePrefix">名字前缀</param>
		/// <param name="isShowLastFrame">是否显示最后一帧</param>
		/// <returns>精灵列表为空返回false</returns>
		public bool Play(List<Sprite> spriteImages, float frameTime, bool isLoop = false, string namePrefix = "", bool isShowLastFrame = true)
		{
			// Returns false only for a null list. If every sprite fails the prefix, playback still
			// starts, with zero frames and zero duration.
			if (spriteImages == null)
				return false;
			// A new list is built before reading, so Finish can pass _imagesSprite back in and
			// still read the previous contents.
			_imagesSprite = new List<Sprite>();
			for (int i = 0; i < spriteImages.Count; i++)
			{
				Sprite sp = spriteImages[i];
				// An empty prefix keeps every sprite.
				if (string.IsNullOrEmpty(namePrefix) || sp.name.StartsWith(namePrefix))
				{
					_imagesSprite.Add(sp);
				}
			}

			this._anchor = Vector2.zero;
			this._index = -1;
			// Total length: 8 frames at 0.1 s give 0.8 s, and Update calls Finish once elapsed
			// time exceeds it.
			this._duration = frameTime * _imagesSprite.Count;
			this._frameTime = frameTime;
			this.IsPlay = true;
			this._isShowLastFrame = isShowLastFrame;
			this._startTime = Time.time;
			this._isLoop = isLoop;
			this._namePrefix = namePrefix;

			SetDirty();

			return true;
		}

		/// <summary>停止动画 </summary>
		public void Stop()
		{
			// Zeroing the duration keeps Update from calling Finish, so no FinishHandler event
			// follows; the current sprite stays shown.
			IsPlay = false;
			_duration = 0;
			_frameTime = 0;
		}

		/// <summary> 完成播放 </summary>
		public void Finish()
		{
			if (!this._isLoop)
			{

				this.IsPlay = false;
				this._duration = 0;
				this._frameTime = 0;
				// Only a non-looping clip can blank the renderer, and only when isShowLastFrame
				// was false.
				if (!this._isShowLastFrame)
				{
					this._sprite.sprite = null;
				}
				this.OnAnimationFinish();
			}
			else
			{
				// Looping restarts through Play, which resets the start time and index. The prefix
				// is reapplied to the already filtered list, so no frames are dropped.
				Play(_imagesSprite, _frameTime, _isLoop, _namePrefix, _isShowLastFrame);
			}
		}

		/// <summary> 朝向设置 </summary>
		public void LookAt(bool right)
		{
			if (right)
			{
				// When the rotation's y component is already within 0.01 of its target (0 for
				// right, 1 for left), nothing changes and Dirty is not set.
				if (Math.Abs(transform.localRotation.y) < ComparePrecision)
				{
					return;
				}
				transform.localRotation = new Quaternion(0, 0, 0, 0);
			}
			else
			{
				if (Math.Abs(transform.localRotation.y - 1) < ComparePrecision)
				{
					return;
				}
				// A unit quaternion with y = 1 is a 180-degree turn about the Y axis.
				transform.localRotation = new Quaternion(0, 1, 0, 0);
			}

			this.SetDirty();

		}

		/// <summary> 层级设置 </summary>
		public void SetDepth(int depth)
		{
			if (_sprite != null)
			{
				// Depth goes into the renderer's local z coordinate; before Awake has found the
				// renderer nothing happens.
				_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x, _sprite.transform.localPosition.y, depth);
			}
		}


		#region  渲染刷新

		/// <summary>  坐标系变换到达更新前需要先变换 </summary>
		public void SetDirty()
		{
			Dirty = true;
		}

		/// <summary> 刷新节点坐标系 </summary>
		public void RefreshTransfrom()
		{

			// Dirty is cleared only while a sprite is assigned, so with no sprite Update calls
			// this again every frame.
			if (null != _sprite && null != _sprite.sprite)
			{

				SpriteRenderer rander = _sprite;
				if (rander == null || rander.sprite == null)
				{
					return;
				}
				this.Dirty = false;
			}
		}

		#endregion
		/// <summary>
		/// 显示
		/// </summary>
		/// <param name="frame"></param>
		private void Show(int frame)
		{
			// A repeated frame number is ignored, so the sprite is assigned only when the frame
			// changes.
			if (frame == _index)
				return;
			// Outside play mode, with no frame time or with no frames, the request is dropped and
			// _index keeps its old value.
			if (Application.isPlaying && _frameTime > 0 && _imagesSprite.Count > 0)
			{
				// Wraps indexes from direct callers: frame 10 of 8 frames shows frame 2.
				if (frame >= _imagesSprite.Count)
					frame = frame % _imagesSprite.Count;
				_index = frame;
				_sprite.sprite = _imagesSprite[_index];
				this.SetDirty();
			}
		}

		#region override unity life functions

		void Awake()
		{
			_sprite = GetComponent<SpriteRenderer>();
			if (_sprite == null)
				_sprite = gameObject.AddComponent<SpriteRenderer>();
		}

		void Update()
		{
			float elapsed = Time.time - _startTime;
			// A zero duration (nothing playing, stopped, or an empty clip) never triggers Finish.
			if (_duration > 0 && elapsed > _duration)
			{
				this.Finish();
				return;
			}

			int frame = _index;
			// With 0.1 s frames, 8 frames and 0.35 s elapsed, the frame is 3. With no frames the
			// old index is kept, and Show ignores it as unchanged.
			if (_imagesSprite.Count > 0)
				frame = (int)(elapsed / _frameTime) % _imagesSprite.Count;
			this.Show(frame);
			if (this.Dirty)
			{
				RefreshTransfrom();
			}
		}

		void OnDestroy()
		{

			// Drops every subscriber so the destroyed component holds no references to them.
			FinishHandler = null;
		}

		#endregion

		#region  Event

		public delegate void FinishDelegate();

		public event FinishDelegate FinishHandler;

		private void OnAnimationFinish()
		{
			// Handlers run only when a non-looping clip reaches its end; Stop does not raise this.
			if (FinishHandler != null)
			{
				FinishHandler();
			}
		}
		#endregion


		private const float ComparePrecision = 0.01f;
	}
}
