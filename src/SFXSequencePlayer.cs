/*
 * Cycles through an array of audio sources, so each play uses the next source. Play with arguments
 * advances the index first, then sets that source's volume, pitch or both through
 * MyScript.SFXScale, as SelectedScaleType chooses. None and the plain Play leave volume and pitch
 * as they are. Stop acts on the source played last.
 */
using UnityEngine;

public class SFXSequencePlayer : MonoBehaviour {
	
    private int SFXIndex;
    public enum ScaleType { VolumeOnly, PitchOnly, VolumeAndPitch, None};
    public ScaleType SelectedScaleType;

    public float VolumeEffectMin = 0.1f;
    public float VolumeEffectMax = 0.45f;
    public float VolumeArgMin = 15.0f;
    public float VolumeArgMax = 30.0f;
    public float PitchEffectMin = 0.1f;
    public float PitchEffectMax = 0.45f;
    public float PitchArgMin = 15.0f;
    public float PitchArgMax = 30.0f;
    public AudioSource[] SFX = new AudioSource[2];

    public void Play(float volumeArg, float pitchArg)
    {
        // The index wraps after the last entry and starts at 0, so the first play uses entry 1;
        // with two sources the order is 1, 0, 1. With one source the index stays at 0.
        if (SFXIndex < SFX.Length - 1)
        {
            SFXIndex++;
        }
        else
        {
            SFXIndex = 0;
        }

        if (SelectedScaleType == ScaleType.VolumeOnly)
        {
            SetVolume(volumeArg, SFX[SFXIndex]);
        }
        else if (SelectedScaleType == ScaleType.PitchOnly)
        {
            SetPitch(pitchArg, SFX[SFXIndex]);
        }
        else if (SelectedScaleType == ScaleType.VolumeAndPitch)
        {
            SetVolume(volumeArg, SFX[SFXIndex]);
            SetPitch(pitchArg, SFX[SFXIndex]);
        }

        SFX[SFXIndex].Play();
    }

    public void Play()
    {
        if (SFXIndex < SFX.Length - 1)
        {
            SFXIndex++;
        }
        else
        {
            SFXIndex = 0;
        }

        SFX[SFXIndex].Play();
    }

    public void Stop()
    {
        SFX[SFXIndex].Stop();
    }

    void SetVolume(float volumeArg, AudioSource sfx)
    {
        sfx.volume = MyScript.SFXScale(volumeArg, VolumeArgMin, VolumeArgMax, VolumeEffectMin, VolumeEffectMax);
    }

    void SetPitch(float pitchArg, AudioSource sfx)
    {
        sfx.pitch = MyScript.SFXScale(pitchArg, PitchArgMin, PitchArgMax, PitchEffectMin, PitchEffectMax);
    }
}
