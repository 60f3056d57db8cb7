using Otter;
using System;

namespace WatchWhatYouShoot.Entities
{
    /// <summary>
    /// The player. It walks with WASD or the arrow keys, picks up the lab gun by touching it, fires
    /// one shot at a time toward the mouse and looks like whatever its last shot hit.
    /// </summary>
    class Player : Entity
    {
        /// <summary>
        /// Set by Bullet: whether a new shot may be fired, and which sheet the player wears.
        /// </summary>
        public static bool isBulletReady, isPlayer, isDesk, isComputer, isRedLight, isTestChamber, isSpriteMapChanged;

        private Spritemap<string> _spriteMap;

        private int _dustTimer = 0;

        private Sound _gotLabGun = new Sound(Assets.SFX_GOTLABGUN, false);
        private Sound _labGunShoot = new Sound(Assets.SFX_LABGUNSHOOT, false);

        public Player(float x, float y) : base()
        {
            X = x;
            Y = y;
            // StartingArea's Begin reads these before the first Update.
            Global.PlayerX = X;
            Global.PlayerY = Y;

            // The body inside the 46x56 frame, 16 to 28 across and 24 to 42 down, which gives the
            // limits moveLayers names.
            SetHitbox(12, 18, new int[] { (int)Global.Type.PLAYER });
            Collider.X = 16f;
            Collider.Y = 24f;

            // Movement speed is in hundredths of a pixel, so this walks PlayerSpeed pixels a frame.
            Axis axis = Axis.CreateWASD();
            axis.AddKeys(Key.Up, Key.Right, Key.Down, Key.Left);
            BasicMovement movement = new BasicMovement(Global.PlayerSpeed * 100, Global.PlayerSpeed * 100, Global.PlayerSpeed * 100);
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision((int)Global.Type.SOLID);
            AddComponents(axis, movement);

            // A new player starts undisguised and ready to fire.
            isBulletReady = true;
            isPlayer = true;
            isDesk = isComputer = isRedLight = isTestChamber = false;
            loadCorrectSpritemap();
        }

        public override void Update()
        {
            base.Update();

            // The limits StartingArea.moveLayers stops scrolling at.
            X = Math.Clamp(X, -16, Global.MW - 28);
            Y = Math.Clamp(Y, -24, Global.MH - 42);

            var con = Global.PlayerSession.Controller;
            bool walking = true;

            if (con.Button("A").Down || con.Button("Left").Down)
                _spriteMap.Play("walkLeft", false);
            else if (con.Button("D").Down || con.Button("Right").Down)
                _spriteMap.Play("walkRight", false);
            else if (con.Button("W").Down || con.Button("Up").Down)
                _spriteMap.Play("walkUp", false);
            else if (con.Button("S").Down || con.Button("Down").Down)
                _spriteMap.Play("walkDown", false);
            else
            {
                walking = false;
                if (_spriteMap.CurrentAnim.StartsWith("walk"))
                    _spriteMap.Play("stand" + _spriteMap.CurrentAnim.Substring(4), true);
            }

            // A puff of dust at the feet every ten frames of walking.
            if (walking && --_dustTimer <= 0)
            {
                _dustTimer = 10;
                Scene.Add(new Dust(X + 15, Y + 40));
            }

            if (Collider.Collide(X, Y, (int)Global.Type.LABGUN) != null)
            {
                Global.isLabGunInContactWithPlayer = true;
                _gotLabGun.Play();
            }

            if (Global.isLabGunInContactWithPlayer && isBulletReady && con.Button("LeftMouseClick").Pressed)
            {
                isBulletReady = false;
                // Centres the 16x16 shot on the point Bullet aims from.
                Scene.Add(new Bullet(X + 17, Y + 22));
                _labGunShoot.Play();
            }

            if (isSpriteMapChanged)
            {
                loadCorrectSpritemap();
            }

            Global.PlayerX = X;
            Global.PlayerY = Y;
            Global.PlayerCurrentAnim = _spriteMap.CurrentAnim;
        }

        /// <summary>
        /// Rebuilds the sprite map from the sheet of whatever the player now looks like and clears
        /// isSpriteMapChanged.
        /// </summary>
        public void loadCorrectSpritemap()
        {
            isSpriteMapChanged = false;
            string sheet = isDesk ? Assets.DESK : isComputer ? Assets.COMPUTER : isRedLight ? Assets.REDLIGHT : isTestChamber ? Assets.TESTCHAMBER : Assets.PLAYER;
            _spriteMap = new Spritemap<string>(sheet, 46, 56);
            addNewSprites(sheet == Assets.PLAYER);
            _spriteMap.Play("standDown", true);
            Graphic = _spriteMap;
        }

        /// <summary>
        /// The player's sheet stands on frames 0 to 3 and walks on four frames a side after them;
        /// the things it can turn into show their frame 0 for every animation.
        /// </summary>
        public void addNewSprites(bool walks)
        {
            string[] sides = { "Left", "Right", "Up", "Down" };
            for (int i = 0; i < sides.Length; i++)
            {
                int walk = 4 + i * 4;
                _spriteMap.Add("stand" + sides[i], new int[] { walks ? i : 0 }, 6f, 6f);
                _spriteMap.Add("walk" + sides[i], walks ? new int[] { walk, walk + 1, walk + 2, walk + 3 } : new int[] { 0 }, 6f, 6f);
            }
        }
    }
}
