// Stands in for part of the Unity engine: the art assets (textures with a real PNG encoder, sprites, materials, audio clips).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    // Pixels live in memory (y = 0 is the bottom row, as in Unity). Apply has nothing to upload here.
    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        /// <summary>
        /// mipChain is ignored and no mip levels are kept; Unity builds mipmaps when it is true, as
        /// its two-argument constructor requests.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        public TextureFormat format { get; private set; }

        // Pixels are only stored once one is written; until then every pixel is clear.
        private Color[] Pixels
        {
            get
            {
                if (pixels == null || pixels.Length != width * height)
                {
                    pixels = new Color[Math.Max(0, width * height)];
                }
                return pixels;
            }
        }

        public Color GetPixel(int x, int y)
        {
            if (pixels == null || width <= 0 || height <= 0)
            {
                return Color.clear;
            }
            // Repeat wrap, Unity's default.
            x = ((x % width) + width) % width;
            y = ((y % height) + height) % height;
            return Pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return;
            }
            Pixels[y * width + x] = color;
        }

        // u, v in [0, 1] over the whole texture, pixel centres at (i + 0.5) / size.
        public Color GetPixelBilinear(float u, float v)
        {
            if (width <= 0 || height <= 0)
            {
                return Color.clear;
            }
            float fx = u * width - 0.5f;
            float fy = v * height - 0.5f;
            int x0 = (int)Math.Floor(fx);
            int y0 = (int)Math.Floor(fy);
            float tx = fx - x0;
            float ty = fy - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        public void Apply()
        {
        }

        // Nothing is rendered, so the screen read is blank: opaque black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, Color.black);
                }
            }
        }

        // An 8-bit RGBA PNG of the pixels, rows stored top first, no filtering.
        public byte[] EncodeToPNG()
        {
            int w = Math.Max(1, width);
            int h = Math.Max(1, height);
            byte[] raw = new byte[h * (1 + w * 4)];
            int at = 0;
            for (int row = 0; row < h; row++)
            {
                raw[at++] = 0;
                int y = h - 1 - row;
                for (int x = 0; x < w; x++)
                {
                    Color c = GetPixel(x, y);
                    raw[at++] = ToByte(c.r);
                    raw[at++] = ToByte(c.g);
                    raw[at++] = ToByte(c.b);
                    raw[at++] = ToByte(c.a);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteInt(header, 0, w);
            WriteInt(header, 4, h);
            header[8] = 8;
            // Colour type 6 (RGBA) is written for every format, while Unity leaves alpha out of
            // the PNG of an RGB24 texture.
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            MemoryStream packed = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Fastest, true))
            {
                zlib.Write(raw, 0, raw.Length);
            }
            WriteChunk(png, "IDAT", packed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Takes the size of a PNG and its pixels when they are 8-bit RGB or RGBA, not interlaced.
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data == null || data.Length < 33)
            {
                return false;
            }
            // Only PNG is read here; JPG data, which Unity's LoadImage also decodes, fails this
            // signature test and returns false.
            for (int i = 0; i < 8; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            int w = ReadInt(data, 16);
            int h = ReadInt(data, 20);
            int depth = data[24];
            int colorType = data[25];
            int interlace = data[28];
            width = w;
            height = h;
            pixels = null;
            format = colorType == 2 ? TextureFormat.RGB24 : TextureFormat.RGBA32;
            if (depth != 8 || (colorType != 2 && colorType != 6) || interlace != 0)
            {
                // Palette, grey, 16-bit or interlaced PNGs keep only their size and read back as
                // clear pixels, while Unity decodes their pixels.
                return true;
            }
            MemoryStream packed = new MemoryStream();
            int pos = 8;
            while (pos + 12 <= data.Length)
            {
                int length = ReadInt(data, pos);
                if (length < 0 || pos + 12 + length > data.Length)
                {
                    return false;
                }
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IDAT")
                {
                    packed.Write(data, pos + 8, length);
                }
                pos += 12 + length;
            }
            packed.Position = 0;
            MemoryStream rawStream = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(packed, CompressionMode.Decompress))
            {
                zlib.CopyTo(rawStream);
            }
            byte[] raw = rawStream.ToArray();
            int bpp = colorType == 6 ? 4 : 3;
            int stride = w * bpp;
            if (raw.Length < h * (stride + 1))
            {
                return false;
            }
            byte[] previous = new byte[stride];
            byte[] line = new byte[stride];
            for (int row = 0; row < h; row++)
            {
                int start = row * (stride + 1);
                Unfilter(raw[start], raw, start + 1, line, previous, bpp);
                int y = h - 1 - row;
                for (int x = 0; x < w; x++)
                {
                    int p = x * bpp;
                    float alpha = bpp == 4 ? line[p + 3] / 255f : 1f;
                    SetPixel(x, y, new Color(line[p] / 255f, line[p + 1] / 255f, line[p + 2] / 255f, alpha));
                }
                byte[] swap = previous;
                previous = line;
                line = swap;
            }
            return true;
        }

        private static void Unfilter(int filter, byte[] raw, int start, byte[] line, byte[] previous, int bpp)
        {
            for (int i = 0; i < line.Length; i++)
            {
                int left = i >= bpp ? line[i - bpp] : 0;
                int up = previous[i];
                int upLeft = i >= bpp ? previous[i - bpp] : 0;
                int predictor = 0;
                switch (filter)
                {
                    case 1: predictor = left; break;
                    case 2: predictor = up; break;
                    case 3: predictor = (left + up) / 2; break;
                    case 4: predictor = Paeth(left, up, upLeft); break;
                }
                line[i] = (byte)(raw[start + i] + predictor);
            }
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            if (pa <= pb && pa <= pc)
            {
                return a;
            }
            return pb <= pc ? b : c;
        }

        private static byte ToByte(float f)
        {
            return (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        }

        private static void WriteInt(byte[] buffer, int at, int value)
        {
            buffer[at] = (byte)(value >> 24);
            buffer[at + 1] = (byte)(value >> 16);
            buffer[at + 2] = (byte)(value >> 8);
            buffer[at + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int at)
        {
            return (buffer[at] << 24) | (buffer[at + 1] << 16) | (buffer[at + 2] << 8) | buffer[at + 3];
        }

        private static void WriteChunk(Stream png, string type, byte[] body)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, body.Length);
            for (int i = 0; i < 4; i++)
            {
                head[4 + i] = (byte)type[i];
            }
            png.Write(head, 0, 8);
            png.Write(body, 0, body.Length);
            uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
            crc = Crc(crc, body, 0, body.Length) ^ 0xFFFFFFFFu;
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)crc);
            png.Write(tail, 0, 4);
        }

        private static uint[] crcTable;

        private static uint Crc(uint crc, byte[] data, int start, int count)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                crcTable = table;
            }
            for (int i = start; i < start + count; i++)
            {
                crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            // The pivot is kept as given, relative to rect, while Unity's Sprite.pivot reports it
            // in pixels.
            sprite.pivot = pivot;
            return sprite;
        }
    }

    // Keeps the colours it is given by name ("_Color" is the main colour); textures and their offsets are not drawn or read here.
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : Color.white;
        }

        public void SetTexture(string name, Texture value)
        {
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
        }
    }

    public class AudioClip : Object
    {
    }
}
