// The engine's part, for both scripts.
#:project ../Assembly-CSharp.csproj
using UnityEngine;
using UnityEngine.Video;

// Runs two effect scripts in turn, each on a fresh object with a sprite, video and audio, and
// prints its state after Start and over four frames.
Camera.main = new GameObject().AddComponent<Camera>();
Run<LSD_Full_Scale_Final>();
Run<MustardLSDEffect>();

static void Run<T>() where T : MonoBehaviour, new()
{
    var go = new GameObject();
    var (sr, vp, audio) = (go.AddComponent<SpriteRenderer>(), go.AddComponent<VideoPlayer>(), go.AddComponent<AudioSource>());
    (sr.sprite, audio.clip) = (new(new(new(4f, 2f, 0f))), new());
    // Inspector settings: this url, play on awake.
    vp.url = Application.streamingAssetsPath + "/compressed-video.mp4";
    vp.Play();
    go.AddComponent<T>();
    go.SendMessage("Start");
    Console.WriteLine($"{typeof(T).Name}: {vp.url} playing {vp.isPlaying}, sprite shown {sr.enabled}");
    // This ends the video only if Play found the file, so without the file the loop-end handlers
    // never fire.
    vp.PlayToEnd();
    for (Time.frameCount = 1; Time.frameCount <= 4; Time.frameCount++)
    {
        // Frames advance at 1/60 s, so frame 3 reads a time of 0.05.
        Time.time = Time.frameCount / 60f;
        go.SendMessage("Update");
        var t = go.transform;
        Console.WriteLine($"{Time.frameCount}: {sr.color} scale {t.localScale} at {t.position} turned {t.eulerAngles} pitch {audio.pitch} sound {audio.isPlaying}");
    }
}
