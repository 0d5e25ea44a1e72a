using UnityEngine;
using MoPhoGames.USpeak.Core;

public class MicroPhoneInput
{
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
        mClip = null;
    }

    public AudioClip StopRecord()
    {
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
