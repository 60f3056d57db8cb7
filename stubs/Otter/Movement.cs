// Stand-in for Otter's Axis, BasicMovement and Speed: an axis read from the held keys or forced, and
// a movement that walks its entity along it a pixel at a time, stopping short of the colliders it
// collides with.
using System;
using System.Collections.Generic;

namespace Otter
{
    public class Axis : Component
    {
        public bool Locked;
        internal float X, Y;

        private readonly List<Key> _up = new List<Key>(), _right = new List<Key>(), _down = new List<Key>(), _left = new List<Key>();
        private float? _forcedX, _forcedY;

        public static Axis CreateWASD()
        {
            var axis = new Axis();
            axis.AddKeys(Key.W, Key.D, Key.S, Key.A);
            return axis;
        }

        public static Axis CreateArrowKeys()
        {
            var axis = new Axis();
            axis.AddKeys(Key.Up, Key.Right, Key.Down, Key.Left);
            return axis;
        }

        public void AddKeys(Key up, Key right, Key down, Key left)
        {
            _up.Add(up);
            _right.Add(right);
            _down.Add(down);
            _left.Add(left);
        }

        public void ForceState(float x, float y)
        {
            _forcedX = x;
            _forcedY = y;
        }

        public void ForceStateX(float x) => _forcedX = x;
        public void ForceStateY(float y) => _forcedY = y;
        public void ReleaseState() => _forcedX = _forcedY = null;

        internal override void Update()
        {
            X = _forcedX ?? (Locked ? 0 : Held(_right) - Held(_left));
            Y = _forcedY ?? (Locked ? 0 : Held(_down) - Held(_up));
        }

        private static int Held(List<Key> keys) => keys.Exists(key => Global.GAME.held.Contains(key)) ? 1 : 0;
    }

    public class BasicMovement : Component
    {
        public Axis Axis;
        public Collider Collider;
        public Speed Speed { get; }

        private readonly float _speedX, _speedY;
        private int[] _collisions = new int[0];

        /// <summary>
        /// Speeds are in hundredths of a pixel a frame at a full axis.
        /// </summary>
        public BasicMovement(float speedX, float speedY, float acceleration)
        {
            _speedX = speedX;
            _speedY = speedY;
            Speed = new Speed(Math.Max(speedX, speedY));
        }

        public void AddCollision(int tag) => _collisions = [.. _collisions, tag];

        internal override void Update()
        {
            float x = Axis.X * _speedX / 100, y = Axis.Y * _speedY / 100;
            while (x != 0 && Move(Math.Clamp(x, -1, 1), 0)) x -= Math.Clamp(x, -1, 1);
            while (y != 0 && Move(0, Math.Clamp(y, -1, 1))) y -= Math.Clamp(y, -1, 1);
        }

        private bool Move(float x, float y)
        {
            if (Collider.Collide(Entity.X + x, Entity.Y + y, _collisions) != null) return false;
            Entity.X += x;
            Entity.Y += y;
            return true;
        }
    }

    /// <summary>
    /// The games only make Speed values and pass them around.
    /// </summary>
    public class Speed
    {
        public Speed(float max) { }
    }
}
