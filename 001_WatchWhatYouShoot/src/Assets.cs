/*
 * Holds the relative file paths of every image, map and sound the game loads, grouped by screen or
 * level, as string constants that the entity classes pass to Otter's Sound and Spritemap
 * constructors.
 */
namespace WatchWhatYouShoot
{
    /// <summary>
    /// Because these are const, each path is compiled into the code that uses it, so moving or
    /// renaming an asset file means editing the matching string here.
    /// </summary>
    class Assets
    {
        //Menu
        public const string TITLE_IMAGE = "assets/gfx/menus/titleImage.png";

        //Lose
        public const string LOSE_IMAGE = "assets/gfx/menus/LoseImage.png";

        //Win
        public const string WIN_IMAGE = "assets/gfx/menus/WinImage.png";

        //Player
        public const string PLAYER = "assets/gfx/Player/PlayerSpriteMap.png";
        /// <summary>
        /// Dust loads this as a strip of 16x16 frames.
        /// </summary>
        public const string DUST = "assets/gfx/Player/Dust.png";

        //UI
        public const string DARKCOUNT = "assets/gfx/ui/DarkCount.png";
        public const string HEARTS = "assets/gfx/ui/hearts.png";

        //Guns
        public const string LABGUN = "assets/gfx/Guns/LabGun.png";
        /// <summary>
        /// GunHere draws this with 64x64 frames, and that entity's hitbox is tagged as a computer,
        /// not a gun.
        /// </summary>
        public const string GUNHERE = "assets/gfx/Guns/GunHere.png";
        public const string LABGUNBULLET = "assets/gfx/Guns/LabBullet.png";
        public const string DEATHBULLET = "assets/gfx/Guns/DeathBullet.png";
        /// <summary>
        /// Shared burst sheet of 32x32 frames, spawned through BulletDies whenever either kind of
        /// bullet ends.
        /// </summary>
        public const string BULLETDIES = "assets/gfx/Guns/bulletDeath.png";

        //Enemies
        public const string DARKONE = "assets/gfx/Enemies/DarkOne.png";
        public const string DARKONEDIES = "assets/gfx/Enemies/WhenPeopleDie.png";

        //Stuff
        public const string DESK = "assets/gfx/Stuff/Desk.png";
        public const string COMPUTER = "assets/gfx/Stuff/Computer.png";
        public const string REDLIGHT = "assets/gfx/Stuff/RedLight.png";
        public const string TESTCHAMBER = "assets/gfx/Stuff/TestChamber.png";

        //Map
        public const string LAB = "assets/gfx/Map/Lab.tmx";
        public const string TILES = "assets/gfx/Map/Tiles.png";

        //Level 1 Sounds
        public const string SFX_LEVEL_INTRO = "assets/sfx/LevelIntro.ogg";

        //Level 2 Sounds
        public const string SFX_GOTLABGUN = "assets/sfx/gotLabGun.ogg";
        public const string SFX_LABGUNSHOOT = "assets/sfx/LabGunShot.ogg";
        public const string SFX_DEATHBULLETSHOT = "assets/sfx/DeathBulletShot.ogg";
        public const string SFX_DARKONEAPPEARS = "assets/sfx/DarkOneAppears.ogg";
        public const string SFX_HISS = "assets/sfx/hiss.ogg";
        /// <summary>
        /// The constant name and the file name differ; DarkOne plays this sound when it is shot.
        /// </summary>
        public const string SFX_WHENPEOPLEDIE = "assets/sfx/DarkOneDies.ogg";
        public const string SFX_DESKHIT = "assets/sfx/DeskHit.ogg";
        public const string SFX_COMPUTERHIT = "assets/sfx/ComputerHit.ogg";
        public const string SFX_POOF = "assets/sfx/Poof.ogg";
        public const string SFX_REDLIGHTHIT = "assets/sfx/RedLightHit.ogg";
        public const string SFX_TESTCHAMBERHIT = "assets/sfx/TestChamberHit.ogg";

        //Level 3 sounds
        public const string SFX_OWONE = "assets/sfx/ow1.ogg";
        public const string SFX_OWTWO = "assets/sfx/ow2.ogg";
        public const string SFX_OWTHREE = "assets/sfx/ow3.ogg";
        public const string SFX_OWFOUR = "assets/sfx/ow4.ogg";
        public const string SFX_OWFIVE = "assets/sfx/ow5.ogg";
        public const string SFX_OWSIX = "assets/sfx/ow6.ogg";
    }
}
