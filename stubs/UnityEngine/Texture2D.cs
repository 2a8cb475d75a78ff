// Stand-in for the Unity engine: Texture2D, an image held by its size only (no pixels are kept).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		internal Texture2D() { }

		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		/// <summary>
		/// Takes a PNG or JPEG file's bytes: the texture gets the image's size and true is returned.
		/// Any other data is not an image and gives false.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null) return false;
			int w, h;
			if (ReadPngSize(data, out w, out h) || ReadJpegSize(data, out w, out h))
			{
				m_width = w;
				m_height = h;
				return true;
			}
			return false;
		}

		static bool ReadPngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (d.Length < 24) return false;
			for (int i = 0; i < sig.Length; i++) if (d[i] != sig[i]) return false;
			// The first chunk is IHDR: width and height as big-endian ints at bytes 16 and 20.
			w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
			h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
			return w > 0 && h > 0;
		}

		static bool ReadJpegSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			// Walks the marker segments up to a start-of-frame (SOF0..SOF15 but DHT, JPG, DAC).
			int p = 2;
			while (p + 4 <= d.Length)
			{
				if (d[p] != 0xFF) return false;
				byte marker = d[p + 1];
				if (marker == 0xFF) { p++; continue; }
				if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { p += 2; continue; }
				int len = (d[p + 2] << 8) | d[p + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					if (p + 9 > d.Length) return false;
					h = (d[p + 5] << 8) | d[p + 6];
					w = (d[p + 7] << 8) | d[p + 8];
					return w > 0 && h > 0;
				}
				if (marker == 0xD9 || len < 2) return false;
				p += 2 + len;
			}
			return false;
		}
	}
}
