// Stand-in for Otter's graphics over a renderer: nothing is drawn. Images are looked for as the real
// loader would, spritemaps run their animations, and texts keep their string to be printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace Otter
{
    public class Graphic
    {
        public float X, Y, Scale = 1, ScaleY = 1;
        public Color Color;

        public void CenterOrigin() { }

        public virtual void Update() { }

        internal static void Load(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find " + path, path);
        }
    }

    public class Image : Graphic
    {
        public Image(string path) => Load(path);

        private Image() { }

        public static Image CreateCircle(int radius, Color color) => new Image();
    }

    public class Text : Graphic
    {
        internal readonly string String;
        public Color OutlineColor;
        public int OutlineThickness;

        public Text(string str, int size) => String = str;
    }

    /// <summary>
    /// Each frame of an animation lasts its delay in updates, and animations loop.
    /// </summary>
    public class Spritemap<T> : Graphic
    {
        public T CurrentAnim { get; private set; }
        public int CurrentFrameIndex { get; private set; }

        private readonly Dictionary<T, (int[] frames, float[] delays)> _anims = new Dictionary<T, (int[], float[])>();
        private int[] _frames;
        private float[] _delays;
        private int _timer;

        public Spritemap(string path, int frameWidth, int frameHeight) => Load(path);

        public void Add(T name, int[] frames, params float[] delays) => _anims[name] = (frames, delays);

        /// <summary>
        /// Starts the animation from its first frame, unless it is already playing and retrigger is
        /// false.
        /// </summary>
        public void Play(T name, bool retrigger = false)
        {
            if (!retrigger && _frames != null && EqualityComparer<T>.Default.Equals(name, CurrentAnim)) return;
            (_frames, _delays) = _anims[name];
            CurrentAnim = name;
            CurrentFrameIndex = 0;
            _timer = 0;
        }

        public override void Update()
        {
            if (_frames == null) return;
            float delay = _delays.Length == 0 ? 1 : _delays[Math.Min(CurrentFrameIndex, _delays.Length - 1)];
            if (++_timer >= delay)
            {
                _timer = 0;
                CurrentFrameIndex = (CurrentFrameIndex + 1) % _frames.Length;
            }
        }
    }

    /// <summary>
    /// Tiles are drawn by a renderer, which this stand-in has not, so the layers are not kept.
    /// </summary>
    public class Tilemap : Graphic
    {
        public string DefaultLayerName;
        public float ScrollX, ScrollY;

        public Tilemap(string path, int width, int height, int tileWidth, int tileHeight) => Load(path);

        public void AddLayer(string name, int depth) { }
        public void SetTile(int x, int y, int tile, string layer) { }
    }

    public class Color
    {
        private readonly float _r, _g, _b;

        /// <summary>
        /// From a hex string such as "fff111".
        /// </summary>
        public Color(string hex) : this(Convert.ToInt32(hex.Substring(0, 2), 16) / 255f, Convert.ToInt32(hex.Substring(2, 2), 16) / 255f, Convert.ToInt32(hex.Substring(4, 2), 16) / 255f) { }

        public Color(Color copy) : this(copy._r, copy._g, copy._b) { }

        private Color(float r, float g, float b)
        {
            _r = r;
            _g = g;
            _b = b;
        }

        public static Color Red => new Color(1, 0, 0);
        public static Color Blue => new Color(0, 0, 1);
        public static Color White => new Color(1, 1, 1);
        public static Color Cyan => new Color(0, 1, 1);

        public static Color Lerp(Color from, Color to, float amount) =>
            new Color(from._r + (to._r - from._r) * amount, from._g + (to._g - from._g) * amount, from._b + (to._b - from._b) * amount);
    }

    public static class Draw
    {
        public static void Line(float x1, float y1, float x2, float y2, Color color) { }
    }
}
