// Stand-in for the Unity engine: reads image sizes (PNG, JPEG, GIF, BMP) and decodes PNG pixels for Texture2D.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	internal static class ImageFile
	{
		static int BE32(byte[] d, int i) { return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]; }

		public static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24) return false;
			if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G') { w = BE32(d, 16); h = BE32(d, 20); return true; }
			if (d[0] == 'G' && d[1] == 'I' && d[2] == 'F') { w = d[6] | (d[7] << 8); h = d[8] | (d[9] << 8); return true; }
			if (d[0] == 'B' && d[1] == 'M') { w = BitConverter.ToInt32(d, 18); h = Math.Abs(BitConverter.ToInt32(d, 22)); return true; }
			if (d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		// 8-bit, non-interlaced PNG (grey, RGB, palette, grey+alpha, RGBA). Rows come out bottom-up.
		public static Color32[] DecodePng(byte[] d, out int w, out int h)
		{
			w = h = 0;
			// Data that is not a PNG (a JPEG, say) yields only its size and null pixels here,
			// whereas Unity's Texture2D.LoadImage decodes JPEG as well as PNG.
			if (d.Length < 33 || d[0] != 0x89 || d[1] != 'P') { ReadSize(d, out w, out h); return null; }
			w = BE32(d, 16); h = BE32(d, 20);
			int depth = d[24], colorType = d[25], interlace = d[28];
			// A PNG with a bit depth other than 8 (a 4-bit palette image, say) or with interlacing
			// also gives null pixels here, whereas Unity's PNG loading accepts such files.
			if (depth != 8 || interlace != 0) return null;
			MemoryStream idat = new MemoryStream();
			byte[] palette = null, trns = null;
			for (int i = 8; i + 8 <= d.Length;)
			{
				int len = BE32(d, i);
				string type = System.Text.Encoding.ASCII.GetString(d, i + 4, 4);
				if (type == "IDAT") idat.Write(d, i + 8, len);
				else if (type == "PLTE") { palette = new byte[len]; Array.Copy(d, i + 8, palette, 0, len); }
				else if (type == "tRNS") { trns = new byte[len]; Array.Copy(d, i + 8, trns, 0, len); }
				else if (type == "IEND") break;
				i += 12 + len;
			}
			int bpp = colorType == 0 || colorType == 3 ? 1 : colorType == 2 ? 3 : colorType == 4 ? 2 : 4;
			int stride = w * bpp;
			byte[] raw = new byte[(stride + 1) * h];
			idat.Position = 0;
			using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
			{
				int read = 0, n;
				while (read < raw.Length && (n = z.Read(raw, read, raw.Length - read)) > 0) read += n;
			}
			byte[] prev = new byte[stride], cur = new byte[stride];
			Color32[] px = new Color32[w * h];
			for (int y = 0; y < h; y++)
			{
				int filter = raw[y * (stride + 1)];
				Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
				for (int x = 0; x < stride; x++)
				{
					int a = x >= bpp ? cur[x - bpp] : 0, b = prev[x], c = x >= bpp ? prev[x - bpp] : 0;
					int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
					int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
					cur[x] = (byte)(cur[x] + add);
				}
				int row = (h - 1 - y) * w;
				for (int x = 0; x < w; x++)
				{
					int o = x * bpp;
					switch (colorType)
					{
						case 0: px[row + x] = new Color32(cur[o], cur[o], cur[o], 255); break;
						case 2: px[row + x] = new Color32(cur[o], cur[o + 1], cur[o + 2], 255); break;
						case 3:
							int k = cur[o];
							px[row + x] = palette != null && k * 3 + 2 < palette.Length
								? new Color32(palette[k * 3], palette[k * 3 + 1], palette[k * 3 + 2], trns != null && k < trns.Length ? trns[k] : (byte)255)
								: new Color32(0, 0, 0, 255);
							break;
						case 4: px[row + x] = new Color32(cur[o], cur[o], cur[o], cur[o + 1]); break;
						default: px[row + x] = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]); break;
					}
				}
				byte[] t = prev; prev = cur; cur = t;
			}
			return px;
		}
	}
}
