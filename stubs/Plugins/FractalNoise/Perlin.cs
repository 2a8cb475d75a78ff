// Stand-in for the Perlin noise under the FractalNoise script: classic two-dimensional gradient
// noise. The lattice points get gradients through a fixed shuffle of 0..255, so the same point
// always gives the same value; values lie roughly within -1..1 and are 0 on the lattice points.
using System;

public class Perlin
{
	private const int SIZE = 256;
	private readonly int[] m_nPerm = new int[SIZE * 2];
	private readonly float[] m_fGradX = new float[SIZE];
	private readonly float[] m_fGradY = new float[SIZE];

	public Perlin()
	{
		Random pRandom = new Random(SIZE);
		int[] p = new int[SIZE];
		for (int i = 0; i < SIZE; ++i)
		{
			p[i] = i;
			double angle = 2.0 * Math.PI * i / SIZE;
			m_fGradX[i] = (float)Math.Cos(angle);
			m_fGradY[i] = (float)Math.Sin(angle);
		}
		for (int i = SIZE - 1; i > 0; --i)
		{
			int j = pRandom.Next(i + 1);
			int t = p[i]; p[i] = p[j]; p[j] = t;
		}
		for (int i = 0; i < SIZE * 2; ++i)
			m_nPerm[i] = p[i & (SIZE - 1)];
	}

	public float Noise(float x, float y)
	{
		int x0 = (int)Math.Floor(x);
		int y0 = (int)Math.Floor(y);
		float fx = x - x0;
		float fy = y - y0;
		int ix = x0 & (SIZE - 1);
		int iy = y0 & (SIZE - 1);

		float n00 = Dot(m_nPerm[m_nPerm[ix] + iy], fx, fy);
		float n10 = Dot(m_nPerm[m_nPerm[ix + 1] + iy], fx - 1f, fy);
		float n01 = Dot(m_nPerm[m_nPerm[ix] + iy + 1], fx, fy - 1f);
		float n11 = Dot(m_nPerm[m_nPerm[ix + 1] + iy + 1], fx - 1f, fy - 1f);

		float u = Fade(fx);
		float v = Fade(fy);
		float nx0 = n00 + u * (n10 - n00);
		float nx1 = n01 + u * (n11 - n01);
		return nx0 + v * (nx1 - nx0);
	}

	private float Dot(int nHash, float x, float y)
	{
		return m_fGradX[nHash] * x + m_fGradY[nHash] * y;
	}

	// 6t^5 - 15t^4 + 10t^3: smooth at both ends of a cell.
	private static float Fade(float t)
	{
		return t * t * t * (t * (t * 6f - 15f) + 10f);
	}
}
