// Stand-in for the AudioController plug-in (the audio device): no sound plays here; it logs the sound.
using UnityEngine;

public static class AudioController
{
    public static void Play(string audioID)
    {
        Debug.Log("Sound: " + audioID);
    }
}
