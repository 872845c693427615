/*
 * Plays a video from the streaming assets folder with the sprite hidden, then, once the video
 * reaches its end, shows the sprite stretched over the camera view and strobes it. Start hooks
 * StartTheDrop to the video's end event. That handler sets the isChaosActive flag, and Update
 * checks the flag every frame to refit the sprite and flash it between random colours and black.
 */
using UnityEngine;
using UnityEngine.Video;

[RequireComponent(typeof(SpriteRenderer), typeof(VideoPlayer), typeof(AudioSource))]
public class LSD_Full_Scale_Final : MonoBehaviour
{
    private SpriteRenderer sr;
    private VideoPlayer vp;
    private AudioSource audioSource;
    private bool isChaosActive = false;
    private Camera mainCam;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        vp = GetComponent<VideoPlayer>();
        audioSource = GetComponent<AudioSource>();
        mainCam = Camera.main;

        vp.source = VideoSource.Url;
        // The path is built from streamingAssetsPath, so the file is read from disk at runtime
        // rather than from an imported clip.
        vp.url = System.IO.Path.Combine(Application.streamingAssetsPath, "compressed-video.mp4");
        sr.enabled = false;

        ApplyFullScale();

        vp.loopPointReached += StartTheDrop;
        Application.targetFrameRate = 60;
        vp.Play();
    }

    private void ApplyFullScale()
    {
        // Without a main camera, the sprite keeps whatever scale and position it already has.
        if (mainCam == null) return;
        
        // Calculate scale to cover the camera view exactly
        float worldScreenHeight = mainCam.orthographicSize * 2.0f;
        // For example, an orthographic size of 5 and a 16:9 aspect give a view 10 units high and
        // about 17.78 wide, so a 1×1-unit sprite is scaled by 17.78 and 10. Each axis is scaled
        // separately, so the sprite stretches to fill the view rather than keeping its
        // proportions.
        float worldScreenWidth = worldScreenHeight * mainCam.aspect;

        transform.localScale = new Vector3(
            worldScreenWidth / sr.sprite.bounds.size.x,
            worldScreenHeight / sr.sprite.bounds.size.y,
            1f
        );
        
        // Position at camera center
        transform.position = new Vector3(mainCam.transform.position.x, mainCam.transform.position.y, 0f);
    }

    private void StartTheDrop(VideoPlayer source)
    {
        vp.Stop();
        isChaosActive = true;
        sr.enabled = true;
        if (audioSource.clip != null) audioSource.Play();
    }

    void Update()
    {
        if (isChaosActive)
        {
            ApplyFullScale(); // Follows camera if view moves

            // Even frames get a random opaque colour and odd frames get black, so at the 60 fps
            // target the screen shows 30 random colours a second.
            if (Time.frameCount % 2 == 0) {
                sr.color = new Color(Random.value, Random.value, Random.value, 1f);
            } else {
                sr.color = Color.black;
            }
        }
    }
}
