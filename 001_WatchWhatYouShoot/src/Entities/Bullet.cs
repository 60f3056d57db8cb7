/*
 * Player shot that, on its first update, fixes a heading from the player's anchor toward the mouse
 * and then moves four pixels per update along it. Each update it tests for overlaps against
 * scenery tags, and the first match ends the shot and sets Player.isBulletReady. For anything but
 * a wall, the hit also makes that kind the single true flag among Player's disguise flags, and it
 * raises Player.isSpriteMapChanged only when that flag changes. Hitting a DarkOne sets the plain
 * player flag back.
 */
using Otter;
using System;

namespace WatchWhatYouShoot.Entities
{
    class Bullet : Entity
    {
        public Spritemap<string> _spriteMap;

        /// <summary>
        /// Stays true only until the first Update, which reads the mouse once so later mouse moves
        /// do not steer the shot.
        /// </summary>
        private bool _first = true;
       
        private double _angleInRadians = 1;

        private float _speed = 4f;

        private Sound _deskHit = new Sound(Assets.SFX_DESKHIT, false);
        private Sound _computerHit = new Sound(Assets.SFX_COMPUTERHIT, false);
        private Sound _redLightHit = new Sound(Assets.SFX_REDLIGHTHIT, false);
        private Sound _testChamberHit = new Sound(Assets.SFX_TESTCHAMBERHIT, false);

        public Bullet(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.LABGUNBULLET, 16, 16);

            // DarkOne checks for this tag, so changing it stops shots from killing enemies.
            SetHitbox(8, 8, new int[] { (int)Global.Type.BULLET });
            
            // Offsets the 8x8 box by 4 on each axis, which centres it in the 16x16 frame.
            Collider.X = 4f;
            Collider.Y = 4f;
           
            addNewSprites();

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            // Scene is reachable only after the entity has been added, so aiming waits for the
            // first Update instead of happening in the constructor.
            if (_first){
                _first = false;

                Point mouse = new Point((int)Scene.MouseX, (int)Scene.MouseY);
                Point playerposition = new Point((int)Global.PlayerX + 25, (int)Global.PlayerY + 30);
                
                // Example: player at (100, 100) gives the anchor (125, 130), and a mouse at (225,
                // 130) yields Atan2(0, -100) = pi, so cos is -1 and the subtraction moves X right
                // by 4 each update, toward the mouse.
                _angleInRadians = Math.Atan2(playerposition.Y - mouse.Y, playerposition.X - mouse.X);
            }

            X -= _speed * (float)Math.Cos(_angleInRadians);
            Y -= _speed * (float)Math.Sin(_angleInRadians);

            // Only the first hit in this order counts, so the shot dies once.
            Collider wallCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.SOLID);
            Collider deskCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.DESK);
            Collider darkOneCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.DARKONE);
            Collider computerCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.COMPUTER);
            Collider redLightCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.REDLIGHT);
            Collider chamberCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.TESTCHAMBER);

            // A solid wall ends the shot with no sound and leaves the disguise flags unchanged.
            if (wallCollider != null)
            {
                destroy();
                Player.isBulletReady = true;
            }
            else if (deskCollider != null)
            {
                _deskHit.Play();
                destroy();
                Player.isBulletReady = true;

                //deactivate if this is active else do something
                if (!Player.isDesk)
                {
                    // The switch happens only when the flag is not already set, so repeat hits on
                    // the same kind do not raise isSpriteMapChanged again.
                    Player.isDesk = true;
                    Player.isPlayer = false;
                    Player.isComputer = false;
                    Player.isRedLight = false;
                    Player.isTestChamber = false;
                    Player.isSpriteMapChanged = true;
                }
            }
            else if (darkOneCollider != null)
            {
                // No sound plays here for a DarkOne hit; DarkOne plays its own death sound when it
                // detects the shot.
                destroy();
                Player.isBulletReady = true;

                //deactivate if this is active else do something
                if (!Player.isPlayer)
                {
                    Player.isDesk = false;
                    Player.isPlayer = true;
                    Player.isComputer = false;
                    Player.isRedLight = false;
                    Player.isTestChamber = false;
                    Player.isSpriteMapChanged = true;
                }
            }
            else if (computerCollider != null)
            {   
                _computerHit.Play();
                destroy();
                Player.isBulletReady = true;

                //deactivate if this is active else do something
                if (!Player.isComputer)
                {
                    Player.isDesk = false;
                    Player.isPlayer = false;
                    Player.isComputer = true;
                    Player.isRedLight = false;
                    Player.isTestChamber = false;
                    Player.isSpriteMapChanged = true;
                }
            }
            else if (redLightCollider != null)
            {
                _redLightHit.Play();
                destroy();
                Player.isBulletReady = true;

                //deactivate if this is active else do something
                if (!Player.isRedLight)
                {
                    Player.isDesk = false;
                    Player.isPlayer = false;
                    Player.isComputer = false;
                    Player.isRedLight = true;
                    Player.isTestChamber = false;
                    Player.isSpriteMapChanged = true;
                }
            }
            else if (chamberCollider != null)
            {
                // Volume is set just before each play, so this sound is turned down while the
                // other hit sounds here are given no volume.
                _testChamberHit.Volume = 0.2f;
                _testChamberHit.Play();
                destroy();
                Player.isBulletReady = true;

                //deactivate if this is active else do something
                if (!Player.isTestChamber)
                {
                    Player.isDesk = false;
                    Player.isPlayer = false;
                    Player.isComputer = false;
                    Player.isRedLight = false;
                    Player.isTestChamber = true;
                    Player.isSpriteMapChanged = true;
                }
            }
            else if (X < 0 || X >= Global.MW || Y < 0 || Y >= Global.MH)
            {
                // The map bounds come from Global.MW and Global.MH and are checked only after
                // every object test has failed.
                destroy();
            }

        }

        public void addNewSprites()
        {
            _spriteMap.Add("shoot", new int[] { 0, 1, 2, 3 }, 5, 5);
        }

        public override void Render()
        {
            base.Render();
        }

        public void destroy()
        {
            // The burst is drawn 8 left and 5 up from the bullet's position, while DeathBullet
            // spawns its burst with no offset.
            Scene.Add(new BulletDies(this.X - 8, this.Y - 5));
            RemoveSelf();
        }
    }
}
