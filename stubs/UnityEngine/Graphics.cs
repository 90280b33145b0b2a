// Stand-in for Unity's textures, sprites, camera capture, audio and animator (no rendering: textures hold PNG bytes).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        byte[] png;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        internal static bool IsPng(byte[] b)
        {
            return b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        /// <summary>
        /// Unlike Unity, which also decodes JPG, only PNG is accepted here; the size comes from the
        /// PNG header.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (!IsPng(data)) return false;
            png = data;
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            return true;
        }

        /// <summary>
        /// Unity reads pixels here; this stub only drops the stored PNG, so EncodeToPNG then gives
        /// a black image of the texture's size.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { png = null; }

        public void Apply() { }

        public byte[] EncodeToPNG() { return png ?? BlankPng(width, height); }

        static byte[] BlankPng(int w, int h)
        {
            var raw = new byte[(w * 3 + 1) * h];
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) zs.Write(raw, 0, raw.Length);
            var o = new MemoryStream();
            o.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Put(ihdr, 0, w);
            Put(ihdr, 4, h);
            ihdr[8] = 8;
            ihdr[9] = 2;
            Chunk(o, "IHDR", ihdr);
            Chunk(o, "IDAT", z.ToArray());
            Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }

        static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream o, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            o.Write(head, 0, 8);
            o.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var c = new byte[4];
            Put(c, 0, (int)~crc);
            o.Write(c, 0, 4);
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
        public void Render() { }
    }

    public class AudioSource : Behaviour
    {
        double playingUntil = -1;

        /// <summary>
        /// isPlaying stays true for one real-time second, not for the clip's length as in Unity.
        /// </summary>
        public void Play()
        {
            playingUntil = Time.realtimeD + 1;
            Console.WriteLine("[Audio] " + gameObject.name);
        }

        public bool isPlaying { get { return Time.realtimeD < playingUntil; } }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { Console.WriteLine("[Animator] " + gameObject.name + " " + name); }
    }
}
