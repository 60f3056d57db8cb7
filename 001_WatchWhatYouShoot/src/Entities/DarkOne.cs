/*
 * Enemy that stands in place, fires a DeathBullet on a countdown, dies when a player shot comes
 * near, and jumps to a random spot whenever it overlaps scenery or strays off the map. Its death
 * lowers Global.TotalNumberOfDarkOnes, plays a sound and leaves a WhenDarkOnesDie entity behind,
 * and that same count sets the shortest reload time. The walk animations and stopWalkingAnimations
 * switch between walk and stand frames based on _hMove and _vMove.
 */
using Otter;

namespace WatchWhatYouShoot.Entities
{
    class DarkOne : Entity
    {
        private Spritemap<string> _spriteMap;

        private bool _hMove = false;
        private bool _vMove = false;

        /// <summary>
        /// The first shot overwrites this before it is read, so the timing of the first shot comes
        /// from _fireTimer's starting value of 90.
        /// </summary>
        private int _fireTimerMax = Rand.Int(90,100);
        /// <summary>
        /// Counts down one per update, so starting from 90 the first shot fires on the 91st update.
        /// </summary>
        private int _fireTimer = 90;

        private Sound _fireDeathBullet = new Sound(Assets.SFX_DEATHBULLETSHOT, false);
        private Sound _death = new Sound(Assets.SFX_WHENPEOPLEDIE, false);

        public DarkOne(float x, float y) : base()
        {
            X = x;
            Y = y;

            // A player shot that touches a DarkOne also resets the disguise.
            SetHitbox(16, 16, new int[] { (int)Global.Type.DARKONE });
            // Centres the 16x16 box horizontally in the 46-pixel frame (15 + 8 = 23) and places it
            // 29 to 45 pixels down the 56-pixel frame.
            Collider.X = 15f;
            Collider.Y = 29f;


            _spriteMap = new Spritemap<string>(Assets.DARKONE, 46, 56);
    
            addNewSprites();

            _spriteMap.Play("standDown", true);

            Graphic = _spriteMap;
            
        }

        public override void Update()
        {
            base.Update();

            if(_fireTimer <= 0)
            {
                // More enemies raise the lower bound: with 40 left, the reload is drawn from 40 up
                // to 100, so shots come less often.
                _fireTimerMax = Rand.Int(Global.TotalNumberOfDarkOnes, 100);
                _fireTimer = _fireTimerMax;

                // The shot spawns 10 right and 20 down from the enemy's origin and aims itself at
                // the player on its own first update.
                Scene.Add(new DeathBullet(this.X + 10, this.Y + 20));

                _fireDeathBullet.Volume = 0.02f;
                _fireDeathBullet.Play();
            }

            if(_fireTimer > 0)
            {
                // The decrement runs in the same update as a reload to N, so the next shot comes N
                // updates later.
                _fireTimer--;
            }

            // Checks one PlayerSpeed step in each direction for a player shot, widening the hit
            // test.
            Collider bulletNorth = Collider.Collide(this.X, this.Y - Global.PlayerSpeed, (int)Global.Type.BULLET);
            Collider bulletSouth = Collider.Collide(this.X, this.Y + Global.PlayerSpeed, (int)Global.Type.BULLET);
            Collider bulletWest = Collider.Collide(this.X - Global.PlayerSpeed, this.Y, (int)Global.Type.BULLET);
            Collider bulletEast = Collider.Collide(this.X + Global.PlayerSpeed, this.Y, (int)Global.Type.BULLET);

            // Overlapping a wall, a computer or the gun spot, a desk, a red light or a test chamber,
            // or leaving the 1600x1600 map, teleports the enemy to a random spot.
            Collider wallHere = Collider.Collide(this.X, this.Y, (int)Global.Type.SOLID);
            Collider computerHere = Collider.Collide(this.X, this.Y, (int)Global.Type.COMPUTER);
            Collider deskHere = Collider.Collide(this.X, this.Y, (int)Global.Type.DESK);
            Collider redLightHere = Collider.Collide(this.X, this.Y, (int)Global.Type.REDLIGHT);
            Collider testChamberHere = Collider.Collide(this.X, this.Y, (int)Global.Type.TESTCHAMBER);

            if (bulletNorth != null || bulletSouth != null || bulletWest != null || bulletEast != null)
            {
                Global.TotalNumberOfDarkOnes--;
                _death.Play();
                Scene.Add(new WhenDarkOnesDie(this.X, this.Y));
                destroy();
            }

            if(wallHere != null || computerHere != null || deskHere != null || redLightHere != null || testChamberHere != null || X < 0 || X > Global.MW || Y < 0 || Y > Global.MH)
            {
                // The 32-pixel margin keeps the new spot inside the map, and if the spot still
                // overlaps scenery the same check rerolls it on the next update.
                X = Rand.Int(32, Global.MW-32);
                Y = Rand.Int(32, Global.MH-32);
            }
        }

        public void stopWalkingAnimations()
        {
            // Acts only when neither axis is moving, and then turns the current walk animation
            // into the standing one for the same direction.
            if(_hMove == false && _vMove == false)
            {
                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft", true);
                        break;

                    case "walkRight":
                        _spriteMap.Play("standRight", true);
                        break;

                    case "walkUp":
                        _spriteMap.Play("standUp", true);
                        break;

                    case "walkDown":
                        _spriteMap.Play("standDown", true);
                        break;
                }
            }
        }

        public void addNewSprites()
        {
            float frontSpeedH = 6f;
            float frontSpeedV = 3.5f;

            _spriteMap.Add("standLeft", new int[] { 0 }, frontSpeedH, frontSpeedH);
            _spriteMap.Add("standRight", new int[] { 1 }, frontSpeedH, frontSpeedH);
            _spriteMap.Add("standUp", new int[] { 2 }, frontSpeedH, frontSpeedH);
            _spriteMap.Add("standDown", new int[] { 3 }, frontSpeedH, frontSpeedH);
            // The horizontal walk cycles reuse standing frames 0 and 1 in mid-cycle, and the
            // vertical cycles use the rate 3.5 instead of 6.
            _spriteMap.Add("walkLeft", new int[] { 4, 5, 6, 7, 0, 8, 9, 10, 11 }, frontSpeedH, frontSpeedH);
            _spriteMap.Add("walkRight", new int[] { 12, 13, 14, 15, 1, 16, 17, 18, 19 }, frontSpeedH, frontSpeedH);
            _spriteMap.Add("walkUp", new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 }, frontSpeedV, frontSpeedV);
            _spriteMap.Add("walkDown", new int[] { 30, 31, 32, 33, 34, 35, 36, 37, 38, 39 }, frontSpeedV, frontSpeedV);
        }


        public override void Render()
        {
            base.Render();
        }

        public void destroy()
        {   
            RemoveSelf();
        }
    }
}
