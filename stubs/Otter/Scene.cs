// Stand-in for Otter's Scene: it holds the entities, runs their frames and keeps a camera
// position; nothing is drawn.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Scene
    {
        public float CameraX, CameraY;
        internal readonly float Width, Height;

        internal readonly List<Entity> entities = new List<Entity>();
        internal bool begun;
        private readonly List<Entity> _adding = new List<Entity>(), _removing = new List<Entity>();
        private readonly List<Graphic> _graphics = new List<Graphic>();

        /// <summary>
        /// A size of 0 takes the game's.
        /// </summary>
        public Scene(int width = 0, int height = 0)
        {
            Width = width > 0 ? width : Global.GAME.Width;
            Height = height > 0 ? height : Global.GAME.Height;
        }

        public float HalfWidth => Width / 2;
        public float HalfHeight => Height / 2;
        public float MouseX => Global.GAME.mouseX + CameraX;
        public float MouseY => Global.GAME.mouseY + CameraY;

        /// <summary>
        /// The entity joins the scene's frames once the current frame is over.
        /// </summary>
        public void Add(Entity entity)
        {
            entity.Scene = this;
            _adding.Add(entity);
        }

        internal void Remove(Entity entity)
        {
            if (!_removing.Contains(entity)) _removing.Add(entity);
        }

        public void AddGraphic(Graphic graphic) => _graphics.Add(graphic);

        public void CenterCamera(float x, float y)
        {
            CameraX = x - HalfWidth;
            CameraY = y - HalfHeight;
        }

        public virtual void Begin() { }
        public virtual void Update() { }
        public virtual void Render() { }

        internal void Start()
        {
            begun = true;
            Flush();
            // Printing the scene's class name and its Text strings is this stub's own behaviour.
            // Otter's Scene writes nothing to the console when it starts.
            Console.WriteLine(GetType().Name);
            foreach (var graphic in _graphics)
            {
                if (graphic is Text text) Console.WriteLine(text.String);
            }
            Begin();
        }

        internal void RunFrame()
        {
            foreach (var entity in entities) entity.Update();
            Update();
            Flush();
            Render();
            foreach (var entity in entities) entity.Render();
        }

        private void Flush()
        {
            entities.AddRange(_adding);
            _adding.Clear();
            foreach (var entity in _removing)
            {
                entities.Remove(entity);
                entity.Scene = null;
            }
            _removing.Clear();
        }
    }
}
