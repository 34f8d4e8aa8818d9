// Stand-in for the Unity engine's asset and rendering types (UnityEngine): Material, Texture, Texture2D,
// Sprite, AudioClip, AudioSource, Canvas, Animator, Renderer and LineRenderer. Nothing is drawn or played:
// they hold the values the game sets and reads.
using System;

namespace UnityEngine
{
    public class Material : Object { }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    // Pixels row by row from the bottom-left corner.
    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        readonly int w, h;

        public Texture2D(int width, int height)
        {
            this.width = w = Math.Max(0, width);
            this.height = h = Math.Max(0, height);
            pixels = new Color[w * h];
        }

        int Index(int x, int y) => Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1);

        public Color GetPixel(int x, int y) => pixels.Length == 0 ? default(Color) : pixels[Index(x, y)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color;
        }

        /// <summary>
        /// Does nothing here; in Unity it uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        // From 8-bit RGBA rows that start at the top (as image files store them).
        internal static Texture2D FromRgba(byte[] rgba, int width, int height)
        {
            Texture2D t = new Texture2D(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    t.pixels[y * width + x] = new Color(rgba[i] / 255f, rgba[i + 1] / 255f, rgba[i + 2] / 255f, rgba[i + 3] / 255f);
                }
            return t;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Keeps only the rect and the texture's name, dropping the texture and pivot, unlike
            // Unity, whose sprite keeps both.
            return new Sprite { rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        // Length from a RIFF/WAVE header: data size / (rate * channels * bytes per sample).
        internal static AudioClip FromWav(string name, byte[] wav)
        {
            AudioClip clip = new AudioClip { name = name };
            int channels = 0, rate = 0, bits = 0;
            for (int p = 12; p + 8 <= wav.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, p, 4);
                int size = BitConverter.ToInt32(wav, p + 4);
                if (id == "fmt " && p + 24 <= wav.Length)
                {
                    channels = BitConverter.ToInt16(wav, p + 10);
                    rate = BitConverter.ToInt32(wav, p + 12);
                    bits = BitConverter.ToInt16(wav, p + 22);
                }
                else if (id == "data" && channels > 0 && rate > 0 && bits > 0)
                {
                    size = Math.Min(size, wav.Length - p - 8);
                    clip.length = size / (float)(rate * channels * (bits / 8));
                    break;
                }
                if (size < 0) break;
                p += 8 + size + (size & 1);
            }
            return clip;
        }
    }

    // Playing is only timed: isPlaying stays true for clip.length / pitch seconds of scaled time, or while looping.
    public class AudioSource : Behaviour
    {
        bool playing;
        float startTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1;

        float Played => (Time.time - startTime) * pitch;

        /// <summary>
        /// No sound plays here: this is true only while timed play lasts, measured as Time.time
        /// since Play times pitch against clip.length, whereas Unity reports its real playback.
        /// </summary>
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Played < clip.length); }
        }

        public void Play()
        {
            playing = clip != null;
            startTime = Time.time;
        }

        public void Stop() => playing = false;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    /// <summary>
    /// Empty here, unlike Unity's Animator.
    /// </summary>
    public class Animator : Behaviour { }

    public class Renderer : Component { }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public void SetVertexCount(int count) => Array.Resize(ref positions, Math.Max(0, count));

        public void SetPosition(int index, Vector3 position)
        {
            if (index >= 0 && index < positions.Length) positions[index] = position;
            else Debug.LogError("LineRenderer.SetPosition: index " + index + " out of bounds");
        }
    }
}
