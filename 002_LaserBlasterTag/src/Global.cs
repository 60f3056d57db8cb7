/*
 * Process-wide constants and static state that scenes and entities share: the running Game, the
 * input Session, the player, and the starting values that the room and end screens restore when
 * play returns to the title. Those scenes reset the fields to the same numbers set here.
 */
using System;
using Otter;
using LaserBlasterTag.entities;

namespace LaserBlasterTag
{
    class Global
    {
        public const int MW = 1600;
        public const int MH = 1600;
        public const int GRID_WIDTH = 16;
        public const int GRID_HEIGHT = 16;
        
        public static Game GAME = null;
        public static Session PlayerSession;
        public static entities.Player player = null;
        
        //TitleScreen State
        public static float PlayerX = 0, PlayerY = 0;
        public static Speed PlayerSpeed = new Speed(500);
        public static int PlayerHealth = 20;
        public static String PlayerCurrentAnim = "";
        public static int BlueBaseHealth = 5;
        public static int RedBaseHealth = 5;
        
        /// <summary>
        /// Members are cast to int and used as collider tags in SetHitbox, AddCollision and Collide
        /// checks.
        /// </summary>
        public enum Type
        {
            PLAYER,
            SOLID,
            BLUELASER,
            REDLASER,
            REDPLAYER,
            BLUEPLAYER,
            REDBASE,
            BLUEBASE
        } 
    }
}
