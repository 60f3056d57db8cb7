// Stand-in for Otter's Game, Session, Controller, Button, Key and MouseButton. There is no window:
// Start runs one frame for each line of standard input (see README.md), and a scene that becomes
// current prints its class name and its texts.
using System;
using System.Collections.Generic;

namespace Otter
{
    public static class Global
    {
        public static Game GAME;
    }

    public class Game
    {
        public int Width, Height;
        public bool MouseVisible, LockAspectRatio;
        public float CameraZoom;
        public Scene FirstScene;

        internal HashSet<object> held = new HashSet<object>(), wasHeld = new HashSet<object>();
        internal float mouseX, mouseY;
        internal readonly Stack<Scene> scenes = new Stack<Scene>();
        // Scenes to push, or null to pop, once the frame is over.
        private readonly List<Scene> _changes = new List<Scene>();

        public Game(string title, int width, int height, int targetFramerate, bool fullscreen)
        {
            Width = width;
            Height = height;
            Global.GAME = this;
        }

        public float HalfWidth => Width / 2f;

        public void SetWindow(int width, int height, bool fullscreen, bool vsync = false) { }
        public void UpdateSurfaceSize(int width, int height) { }

        public Session AddSession(string name) => new Session();

        public void AddScene(Scene scene) => _changes.Add(scene);
        public void RemoveScene() => _changes.Add(null);

        /// <summary>
        /// Runs frames until standard input ends. A line holds the names of the keys and mouse
        /// buttons held, and @X,Y for the mouse; a leading number N holds it for N frames.
        /// </summary>
        public void Start()
        {
            if (scenes.Count == 0 && FirstScene != null)
            {
                AddScene(FirstScene);
                ChangeScenes();
            }
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                var words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                int frames;
                if (words.Count > 0 && int.TryParse(words[0], out frames)) words.RemoveAt(0);
                else frames = 1;

                var now = new HashSet<object>();
                foreach (var word in words)
                {
                    if (word.StartsWith("@"))
                    {
                        var xy = word.Substring(1).Split(',');
                        mouseX = int.Parse(xy[0]);
                        mouseY = int.Parse(xy[1]);
                    }
                    else if (word.StartsWith("Mouse")) now.Add(Enum.Parse<MouseButton>(word.Substring(5)));
                    else now.Add(Enum.Parse<Key>(word));
                }
                for (int i = 0; i < frames; i++)
                {
                    wasHeld = held;
                    held = now;
                    if (scenes.Count > 0) scenes.Peek().RunFrame();
                    ChangeScenes();
                }
            }
        }

        private void ChangeScenes()
        {
            foreach (var scene in _changes)
            {
                if (scene != null) scenes.Push(scene);
                else if (scenes.Count > 0) scenes.Pop();
            }
            _changes.Clear();
            if (scenes.Count > 0 && !scenes.Peek().begun) scenes.Peek().Start();
        }
    }

    public class Session
    {
        public Controller Controller { get; } = new Controller();
    }

    public class Controller
    {
        private readonly Dictionary<string, Button> _buttons = new Dictionary<string, Button>();

        public void AddButton(string name) => _buttons[name] = new Button();
        public Button Button(string name) => _buttons[name];
    }

    public class Button
    {
        private readonly List<object> _inputs = new List<object>();

        public void AddKey(Key key) => _inputs.Add(key);
        public void AddMouseButton(MouseButton button) => _inputs.Add(button);

        public bool Down => HeldIn(Global.GAME.held);
        public bool Pressed => Down && !HeldIn(Global.GAME.wasHeld);
        public bool Released => !Down && HeldIn(Global.GAME.wasHeld);

        private bool HeldIn(HashSet<object> held) => _inputs.Exists(held.Contains);
    }

    public enum Key { Return, Enter = Return, W, A, S, D, M, Q, E, R, Up, Down, Left, Right, Space }

    public enum MouseButton { Left, Right }
}
