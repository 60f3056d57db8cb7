/*
 * Central table of asset file paths, so each sprite sheet, screen image and tile map path is
 * defined in one place for entities and scenes to read.
 */
namespace LaserBlasterTag
{
    class Assets
    {

        // RENDERING
        public const string PLAYER = "assets/gfx/teams/red.png";
        public const string NUMBERS = "assets/gfx/ui/WhiteNumbers.png";
        public const string REDWIN = "assets/gfx/screens/youWin.png";
        public const string REDLOSE = "assets/gfx/screens/youLose.png";

        // COLORS
        public const string REDPLAYER = "assets/gfx/teams/red.png";
        public const string REDBASE = "assets/gfx/teams/RedBase.png";
        public const string BLUEPLAYER = "assets/gfx/teams/blue.png";
        public const string BLUEBASE = "assets/gfx/teams/BlueBase.png";

        // MAPS
        public const string TITLEMAP = "assets/gfx/maps/TitleMap.tmx";
        public const string ONEROOM = "assets/gfx/maps/OneRoom.tmx";
        public const string TILES = "assets/gfx/maps/Tiles.png";
    }
}
