using UnityEngine;

public static class Methods
{
    /// <summary>
    /// Plays the sound when one is set.
    /// </summary>
    public static void playSound(AudioSource sound)
    {
        if (sound)
        {
            sound.Play();
        }
    }

    public static void resumeGame()
    {
        Time.timeScale = 1;
    }
}
