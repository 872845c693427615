/*
 * When the attached video ends, shows the hidden sprite and plays the audio at a random pitch.
 * From then on, every frame, it flashes the sprite between green-heavy random colours and black,
 * shakes it around its starting local position, pulses its scale and turns it by a random angle.
 * The rotation builds up across frames, while position and scale are reset each frame.
 */
using UnityEngine;
using UnityEngine.Video;

[RequireComponent(typeof(VideoPlayer))]
[RequireComponent(typeof(AudioSource))]
public class MustardLSDEffect : MonoBehaviour
{
    private SpriteRenderer sr;
    private VideoPlayer vp;
    private AudioSource audioSource;
    private bool isChaosActive = false;
    private Vector3 originalPosition;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        vp = GetComponent<VideoPlayer>();
        audioSource = GetComponent<AudioSource>();
        // Captured once, so every shake offset is measured from this point and the object does not
        // drift.
        originalPosition = transform.localPosition;
        sr.enabled = false;
        vp.loopPointReached += TriggerDrop;
        Application.targetFrameRate = 60;
    }

    private void TriggerDrop(VideoPlayer source)
    {
        vp.Stop();
        isChaosActive = true;
        sr.enabled = true;
        // The pitch is chosen once, when the drop starts, from 0.8 to 1.4.
        audioSource.pitch = Random.Range(0.8f, 1.4f);
        audioSource.Play();
    }

    void Update()
    {
        if (isChaosActive)
        {
            // STROBE & MOSH COLORS
            // Alternates between green-tinted random colors and black flashes
            if (Time.frameCount % 2 == 0)
                sr.color = new Color(Random.value, 1f, Random.value, 1f);
            else
                sr.color = Color.black;

            // PHYSICS JITTER (The "Uncomfortable" shake)
            float intensity = 0.7f;
            // Each axis gets a fresh offset from -0.7 to 0.7 every frame, which replaces the
            // previous offset instead of adding to it.
            transform.localPosition = originalPosition + new Vector3(
                Random.Range(-intensity, intensity),
                Random.Range(-intensity, intensity),
                0f
            );

            // THE PULSE & FLIP UI DISTORTION
            float pulseX = 1.2f + Mathf.Sin(Time.time * 80f);
            // Each scale axis swings between 0.2 and 2.2, and the different rates of 80 and 75
            // keep the two axes out of step.
            float pulseY = 1.2f + Mathf.Cos(Time.time * 75f);
            transform.localScale = new Vector3(pulseX, pulseY, 1f);
            
            // Random rotation for the grid to feel "unstable"
            transform.Rotate(0, 0, Random.Range(-90f, 90f));
        }
    }
}
