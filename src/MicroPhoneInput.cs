/*
 * Records voice from the default microphone into one shared clip. StopRecord cuts that clip to the
 * length actually recorded, and ChangeClipToByte compresses it into bytes with USpeak narrow band,
 * so the calls go StartRecord, StopRecord, then ChangeClipToByte.
 */
using UnityEngine;
using MoPhoGames.USpeak.Core;

public class MicroPhoneInput
{
    // The longest recording, in seconds, and the rate USpeak's narrow band packs.
    private const int MaxSeconds = 60;
    private const int Frequency = 8000;

    private static MicroPhoneInput mInstance;

    private AudioClip mClip;

    public static MicroPhoneInput getInstance()
    {
        if (mInstance == null)
        {
            mInstance = new MicroPhoneInput();
        }
        return mInstance;
    }

    public void StartRecord()
    {
        // Ends any running recording so Start can reopen the device; null names the default
        // microphone.
        Microphone.End(null);
        mClip = Microphone.Start(null, false, MaxSeconds, Frequency);
    }

    /// <summary>
    /// Ends the recording and keeps only the part recorded, which ChangeClipToByte then packs.
    /// </summary>
    public AudioClip StopRecord()
    {
        if (mClip == null)
        {
            return null;
        }
        int position = Microphone.GetPosition(null);
        Microphone.End(null);
        if (position > 0)
        {
            // Example: 2 s of mono gives position 16000, so 16000 samples are copied into a new
            // 16000-sample clip.
            float[] data = new float[position * mClip.channels];
            mClip.GetData(data, 0);
            mClip = AudioClip.Create("Voice", position, mClip.channels, mClip.frequency, false, false);
            mClip.SetData(data, 0);
        }
        return mClip;
    }

    public byte[] ChangeClipToByte()
    {
        if (mClip == null)
        {
            return null;
        }
        int samples;
        return USpeakAudioClipCompressor.CompressAudioClip(mClip, out samples, BandMode.Narrow, 1f);
    }
}
