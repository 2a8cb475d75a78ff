/*
 * Gives smoothly drifting pseudo-random values by sampling one lazily created FractalNoise with a
 * parameter derived from Time.time. Results change continuously with time rather than per call.
 */
using UnityEngine;

public class SmoothRandom
{
    static FractalNoise s_Noise;

    public static Vector3 GetVector3(float speed)
    {
        // All three axes share the same t but use different second arguments, so each axis wanders
        // independently.
        float t = Time.time * 0.01f * speed;
        return new Vector3(
            Get().HybridMultifractal(t, 15.73f, 0.58f),
            Get().HybridMultifractal(t, 63.94f, 0.58f),
            Get().HybridMultifractal(t, 0.2f, 0.58f)
            );
    }

    public static float Get(float speed)
    {
        float t = Time.time * 0.01f * speed;
        // With the extra 0.01 factor, speed 1 at 100 seconds gives t = 1 and a sample point of
        // 0.01.
        return Get().HybridMultifractal(t * 0.01f, 15.7f, 0.65f);
    }

    static FractalNoise Get()
    {
        if (s_Noise == null)
            s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        return s_Noise;
    }
}
