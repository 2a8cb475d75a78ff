// Stand-in for the FractalNoise script: fractal sums of Perlin noise. Octave i is the noise at
// the point scaled by lacunarity^i, weighted by lacunarity^(-i*h); a fractional octave count adds
// that fraction of one more octave.
using System;

public class FractalNoise
{
	private readonly Perlin m_pNoise = new Perlin();
	private readonly float m_fLacunarity;
	private readonly float m_fOctaves;
	private readonly float[] m_fExponents;

	public FractalNoise(float h, float lacunarity, float octaves)
	{
		m_fLacunarity = lacunarity;
		m_fOctaves = octaves;
		m_fExponents = new float[(int)octaves + 1];
		for (int i = 0; i < m_fExponents.Length; ++i)
			m_fExponents[i] = (float)Math.Pow(lacunarity, -i * h);
	}

	/// <summary>
	/// Hybrid multifractal: each octave, shifted by offset, is added in proportion to the running
	/// product of the octaves before it (capped at 1), so rough detail gathers where the value is
	/// already high.
	/// </summary>
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (m_pNoise.Noise(x, y) + offset) * m_fExponents[0];
		float weight = result;
		x *= m_fLacunarity;
		y *= m_fLacunarity;

		int i = 1;
		for (; i < (int)m_fOctaves; ++i)
		{
			if (weight > 1f)
				weight = 1f;
			float signal = (m_pNoise.Noise(x, y) + offset) * m_fExponents[i];
			result += weight * signal;
			weight *= signal;
			x *= m_fLacunarity;
			y *= m_fLacunarity;
		}

		float remainder = m_fOctaves - (int)m_fOctaves;
		if (remainder > 0f)
			result += remainder * m_pNoise.Noise(x, y) * m_fExponents[i];
		return result;
	}
}
