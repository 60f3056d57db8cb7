/*
 * Holds mutable static state that scenes and entities share: the running game, the player's input
 * session and entity, player stats, event flags, a dark-one counter and a camera. Every reader
 * sees whatever was last written, so the order in which scenes set these values matters.
 */
using System;

using Otter;

using WatchWhatYouShoot.Entities;
using WatchWhatYouShoot.Utility;

namespace WatchWhatYouShoot
{
    class Global
    {
        public enum Type
        {
            BULLET, PLAYER, SOLID, LABGUN, DARKONE, DEATHBULLET, DESK, COMPUTER, REDLIGHT, TESTCHAMBER
        }

        public const int MW = 1600;
        public const int MH = 1600;
        public const int GRID_WIDTH = 16;
        public const int GRID_HEIGHT = 16;

        /// <summary>
        /// Stays null until Program.Main assigns it, so scenes that read it must be built after
        /// that.
        /// </summary>
        public static Game GAME = null;
        public static Session PlayerSession;
        public static Player player = null;

        public static float PlayerX = 0f;
        public static float PlayerY = 0f;
        public static float PlayerSpeed = 3f;
        public static int PlayerHealth = 50;
        public static string PlayerCurrentAnim = "";

        public static bool isLabGunInContactWithPlayer = false;

        public static bool isMainEvent = false;
        /// <summary>
        /// Starts at 90, and LoseScreen reports kills as 90 minus this value, so both numbers must
        /// change together.
        /// </summary>
        public static int TotalNumberOfDarkOnes = 90;
        public static bool isRedLightOn = false;

        public static Camera cam = new Camera(0, 0);
    }
}
