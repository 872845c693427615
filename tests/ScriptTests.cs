/*
 * Drives both effect scripts through Start and a few Update frames on one object with a sprite,
 * video and audio, and checks visibility, colour, sound, scale and position. xUnit makes a new
 * instance for each test, so the constructor resets Camera.main and rebuilds the object with a 4
 * by 5 sprite. Frame sets the shared clock before each Update.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

// Camera.main and Time are shared: one class runs these in turn.
public class ScriptTests
{
    private GameObject go = new();
    private SpriteRenderer sr;
    private VideoPlayer vp;
    private AudioSource audio;

    public ScriptTests()
    {
        Camera.main = new GameObject().AddComponent<Camera>();
        (sr, vp, audio) = (go.AddComponent<SpriteRenderer>(), go.AddComponent<VideoPlayer>(), go.AddComponent<AudioSource>());
        (sr.sprite, audio.clip) = (new(new(new(4f, 5f, 0f))), new());
    }

    private void Frame(int frame)
    {
        (Time.frameCount, Time.time) = (frame, frame / 60f);
        go.SendMessage("Update");
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FullScaleStrobesOverTheCameraAfterItsVideo(bool cameraAndClip)
    {
        // Without a camera and a clip the script can neither resize the object nor make sound,
        // which the asserts below expect.
        if (!cameraAndClip) (Camera.main, audio.clip) = (null, null);
        go.AddComponent<LSD_Full_Scale_Final>();
        go.SendMessage("Start");
        Frame(2);
        Assert.True(vp.isPlaying && vp.url == Application.streamingAssetsPath + "/compressed-video.mp4" && !sr.enabled && sr.color == new Color(1f, 1f, 1f, 1f));
        // With the camera, 10 units of height times 16/9 across the 4-wide sprite gives about
        // 4.44, and 10 over the height of 5 gives 2.
        Assert.Equal(cameraAndClip ? new(10f * (16f / 9f) / 4f, 2f, 1f) : new Vector3(1f, 1f, 1f), go.transform.localScale);
        vp.PlayToEnd();
        Camera.main?.transform.position = new(7f, 8f, -10f);
        Frame(3);
        Assert.True(!vp.isPlaying && sr.enabled && audio.isPlaying == cameraAndClip && sr.color == Color.black);
        Assert.Equal(cameraAndClip ? new(7f, 8f, 0f) : default, go.transform.position);
        Frame(4);
        Assert.True(sr.color.a == 1f && sr.color != Color.black);
    }

    [Fact]
    public void MustardStrobesGreenShakesPulsesAndSpins()
    {
        go.AddComponent<MustardLSDEffect>();
        go.SendMessage("Start");
        Assert.False(sr.enabled);
        vp.url = Application.streamingAssetsPath + "/compressed-video.mp4";
        vp.Play();
        vp.PlayToEnd();
        Frame(3);
        Assert.True(!vp.isPlaying && sr.enabled && audio.isPlaying && audio.pitch is >= 0.8f and <= 1.4f && sr.color == Color.black);
        // Running frame 2 after frame 3 checks the other strobe phase, with green, a small shake
        // and a spin.
        Frame(2);
        var (x, y, _) = go.transform.position;
        Assert.True(sr.color.g == 1f && x * x <= 0.49f && y * y <= 0.49f && go.transform.eulerAngles.z != 0f);
        Assert.Equal(new(1.2f + MathF.Sin(Time.time * 80f), 1.2f + MathF.Cos(Time.time * 75f), 1f), go.transform.localScale);
    }
}
