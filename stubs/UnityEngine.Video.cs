// Stands in for Unity's VideoPlayer.
namespace UnityEngine.Video;

public enum VideoSource { Url }

public class VideoPlayer : Component
{
    public VideoSource source;
    public string url;
    public bool isPlaying;
    public event System.Action<VideoPlayer> loopPointReached;
    /// <summary>
    /// Only an existing local file starts playback here, while Unity also plays web URLs.
    /// </summary>
    public void Play() => isPlaying |= System.IO.File.Exists(url);
    public void Stop() => isPlaying = false;

    public void PlayToEnd()
    {
        if (isPlaying) loopPointReached?.Invoke(this);
    }
}
