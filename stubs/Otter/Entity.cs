// Stand-in for Otter's Entity and Component: an entity updates its components, in the order they
// were added, and its graphics each frame.
using System.Collections.Generic;

namespace Otter
{
    public class Entity
    {
        public float X, Y;
        public bool Collidable = true;
        public Scene Scene { get; internal set; }
        public Collider Collider { get; private set; }

        private readonly List<Graphic> _graphics = new List<Graphic>();
        private readonly List<Component> _components = new List<Component>();

        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null)
        {
            X = x;
            Y = y;
            Graphic = graphic;
            SetCollider(collider);
        }

        public Graphic Graphic
        {
            get => _graphics.Count > 0 ? _graphics[0] : null;
            set
            {
                _graphics.Clear();
                if (value != null) _graphics.Add(value);
            }
        }

        public void AddGraphic(Graphic graphic) => _graphics.Add(graphic);

        public void SetHitbox(int width, int height, params int[] tags) => SetCollider(new Collider(width, height, tags));

        private void SetCollider(Collider collider)
        {
            Collider = collider;
            if (collider != null) collider.Entity = this;
        }

        public void AddComponents(params Component[] components)
        {
            foreach (var component in components)
            {
                component.Entity = this;
                _components.Add(component);
            }
        }

        /// <summary>
        /// The entity leaves its scene once the current frame is over.
        /// </summary>
        public void RemoveSelf() => Scene?.Remove(this);

        /// <summary>
        /// In this stub, components and graphics update only when an override calls base.Update().
        /// Otter updates them apart from the overridable Update.
        /// </summary>
        public virtual void Update()
        {
            foreach (var component in _components) component.Update();
            foreach (var graphic in _graphics) graphic.Update();
        }

        public virtual void Render() { }
    }

    public class Component
    {
        internal Entity Entity;

        internal virtual void Update() { }
    }
}
