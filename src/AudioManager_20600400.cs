/*
 * Loads audio clips from asset bundles and plays them on child AudioSources that Awake finds once:
 * four effect channels and one background channel. Effect requests go through PlayGameMusicAudio,
 * which checks the game-music switch, caches loaded clips by path, and either loops a clip on a
 * source or plays it once. Start picks the background music at random, and other code reaches the
 * component through the lazily cached static Instance.
 */
using System;

using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// AudioManager_20600400,
/// 游戏声音管理器
/// </summary>
public class AudioManager_20600400 : MonoBehaviour
{
				/** 音效 数组 FQZS固定有4个 音效通道 */
				private AudioSource[] mGameAudioSources;

				/** 背景音乐 */
				private AudioSource mBGAudioSource;

				/** 游戏音乐列表 */
				private Dictionary<string, AudioClip> mDicAudioClip = new Dictionary<string, AudioClip>();

				private static AudioManager_20600400 myInstance;

				void Awake()
				{
								// An entry stays null when no child named GameAudio0 to GameAudio3
								// exists, and PlayCommonAudio skips null entries.
								mGameAudioSources = new AudioSource[4];
								Transform audioTransform;
								for (int i = 0; i < mGameAudioSources.Length; i++)
								{
												audioTransform = transform.FindChild("GameAudio" + i);
												if (audioTransform)
												{
																mGameAudioSources[i] = audioTransform.audio;
												}
								}

								audioTransform = transform.FindChild("GameBGAudio");
								if (audioTransform)
								{
												// If no GameBGAudio child exists, this field stays
												// null.
												mBGAudioSource = audioTransform.audio;
								}
				}

				void Start()
				{
								// Integer Random.Range excludes its upper bound, so index is 1 or
								// 2.
								int index = UnityEngine.Random.Range(1, 3);
								string bgAudioPath = Game_20600400.GameAudioPath.BG + index;//随机播放背景音乐1或者背景音乐2
								PlayGameBGAudio(bgAudioPath);
				}

				/// <summary>
				/// 播放游戏通用音效
				/// </summary>
				/// <param name="audioPath"></param>
				/// <param name="isLoop"></param>
				public void PlayCommonAudio(string audioPath, bool isLoop = false)
				{
								// Takes the first existing channel that is idle. If all four are
								// busy or missing, the sound is not played and nothing is logged.
								for (int i = 0; i < mGameAudioSources.Length; i++)
								{
												if (mGameAudioSources[i] != null && !mGameAudioSources[i].isPlaying)
												{
																PlayGameMusicAudio(mGameAudioSources[i], audioPath, isLoop);
																break;
												}
								}
				}

				/// <summary>
				/// 播放游戏玩家音效
				/// </summary>
				/// <param name="audioSource"></param>
				/// <param name="audioPath"></param>
				/// <param name="isLoop"></param>
				public void PlayPlayerAudio(AudioSource audioSource, string audioPath, bool isLoop = false)
				{
								PlayGameMusicAudio(audioSource, audioPath, isLoop);
				}

				private void PlayGameMusicAudio(AudioSource audioSource, string audioPath, bool isLoop = false)
				{
								// When game music is off, nothing is loaded or played, including
								// looped sounds.
								if (GameSet.IsGameMusicOff)
								{
												return;
								}

								AudioClip gameAudioClip = null;

								if (mDicAudioClip.ContainsKey(audioPath))
								{
												gameAudioClip = mDicAudioClip[audioPath];
								}
								else
								{
												// The clip is read right after this call, so it is
												// used only if the callback has already run. Only
												// successful loads are cached, so a missing path is
												// retried and logged on every call.
												CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath + ".u3d", delegate(AudioClip audioClip)
												{
																if (audioClip != null)
																{
																				gameAudioClip = audioClip;
																				mDicAudioClip.Add(audioPath, audioClip);
																}
																else
																{
																				Debug.LogError("找不到游戏声音资源 audioPath:" + audioPath);
																}
												}, 255u);
								}

								if (gameAudioClip != null)
								{
												// A looping clip becomes the source's own clip,
												// which keeps that channel busy, so PlayCommonAudio
												// passes over it.
												if (isLoop)
												{
																audioSource.loop = isLoop;
																audioSource.clip = gameAudioClip;
																audioSource.Play();
												}
												else
												{
																audioSource.PlayOneShot(gameAudioClip);
												}
								}
								else
								{
												Debug.LogError("找不到声音资源 audioPath:" + audioPath);
								}
				}

				/// <summary>
				/// 播放游戏 背景声音
				/// </summary>
				/// <param name="audioPath"></param>
				public void PlayGameBGAudio(string audioPath)
				{
								AudioClip gameAudioClip = null;

								CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath + ".u3d", delegate(AudioClip audioClip)
								{
												if (audioClip != null)
												{
																gameAudioClip = audioClip;
												}
												else
												{
																Debug.LogError("找不到游戏声音资源 audioPath:" + audioPath);
												}
								}, 255u);

								// The clip is assigned and started even when the switch is off and
								// then stopped, so ResetBGVolume can resume it later.
								mBGAudioSource.clip = gameAudioClip;
								mBGAudioSource.loop = true;
								mBGAudioSource.Play();

								if (GameSet.IsBGMusicOff) //背景音乐开关
								{
												mBGAudioSource.Stop();
								}
				}

				/// <summary>
				/// 恢复背景音乐接听
				/// </summary>
				public void ResetBGVolume()
				{
								// Plays without reading GameSet.IsBGMusicOff.
								mBGAudioSource.Play();
				}

				public static AudioManager_20600400 Instance
				{
								get
								{
												// Found by a scene search on first access and then
												// cached. It stays null, and the search repeats,
												// while no such component exists.
												if (myInstance == null)
												{
																myInstance = GameObject.FindObjectOfType(typeof(AudioManager_20600400)) as AudioManager_20600400;
												}

												return myInstance;
								}
				}
}
