// Stand-in for Otter's colliders: the box that SetHitbox makes and a grid of solid cells, with the
// overlap tests the games' Collide calls rest on.
using System;

namespace Otter
{
    public class Collider
    {
        public float X, Y;
        public Entity Entity { get; internal set; }

        private readonly float _width, _height;
        private readonly int[] _tags;

        internal Collider(float width, float height, int[] tags)
        {
            _width = width;
            _height = height;
            _tags = tags;
        }

        /// <summary>
        /// The first collider of another collidable entity in the scene that carries one of the
        /// tags and overlaps this one placed at (x, y), else null.
        /// </summary>
        public Collider Collide(float x, float y, params int[] tags)
        {
            if (Entity?.Scene == null) return null;
            float left = x + X, top = y + Y;
            foreach (var other in Entity.Scene.entities)
            {
                var collider = other.Collider;
                if (other == Entity || collider == null || !other.Collidable || !collider.HasAny(tags)) continue;
                if (collider.Overlaps(left, top, left + _width, top + _height)) return collider;
            }
            return null;
        }

        private bool HasAny(int[] tags)
        {
            foreach (var tag in tags)
            {
                if (Array.IndexOf(_tags, tag) >= 0) return true;
            }
            return false;
        }

        internal virtual bool Overlaps(float left, float top, float right, float bottom)
        {
            float x = Entity.X + X, y = Entity.Y + Y;
            return left < x + _width && x < right && top < y + _height && y < bottom;
        }
    }

    public class GridCollider : Collider
    {
        private readonly bool[,] _solid;
        private readonly int _tileWidth, _tileHeight;

        public GridCollider(int width, int height, int tileWidth, int tileHeight, params int[] tags) : base(width, height, tags)
        {
            _solid = new bool[width / tileWidth, height / tileHeight];
            _tileWidth = tileWidth;
            _tileHeight = tileHeight;
        }

        public void SetTile(int x, int y, bool solid) => _solid[x, y] = solid;

        /// <summary>
        /// True where the area meets a solid cell.
        /// </summary>
        internal override bool Overlaps(float left, float top, float right, float bottom)
        {
            float x = Entity.X + X, y = Entity.Y + Y;
            int firstColumn = Math.Max(0, (int)Math.Floor((left - x) / _tileWidth));
            int lastColumn = Math.Min(_solid.GetLength(0), (int)Math.Ceiling((right - x) / _tileWidth)) - 1;
            int firstRow = Math.Max(0, (int)Math.Floor((top - y) / _tileHeight));
            int lastRow = Math.Min(_solid.GetLength(1), (int)Math.Ceiling((bottom - y) / _tileHeight)) - 1;
            for (int column = firstColumn; column <= lastColumn; column++)
            {
                for (int row = firstRow; row <= lastRow; row++)
                {
                    if (_solid[column, row]) return true;
                }
            }
            return false;
        }
    }
}
