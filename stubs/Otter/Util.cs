// Stand-in for Otter's Rand and Point.
using System;

namespace Otter
{
    public static class Rand
    {
        internal static Random Random = new Random();

        /// <summary>
        /// From min up to, not including, max.
        /// </summary>
        public static int Int(int min, int max) => Random.Next(min, max);

        public static float Float(float min, float max) => min + (float)Random.NextDouble() * (max - min);
    }

    public struct Point
    {
        public int X, Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
