/// <summary>
/// 音量管理
/// </summary>
public class AudioManager
{
    /// <summary>
    /// Sets the volume of MusicCollection's background source when there is one.
    /// </summary>
    public static void SetBackgroundMusicVolume(float volume)
    {
        MusicCollection musicCollection = MusicCollection.Instance;
        if (musicCollection != null && musicCollection.bgAudioSource != null)
        {
            musicCollection.bgAudioSource.volume = volume;
        }
    }
}
