/*
 * Enemy projectile that, on its first update, aims from its spawn point at an anchor on the player
 * and then moves two pixels per update along that fixed heading. A wall, the player or the map
 * edge ends it through destroy, which leaves a BulletDies burst. A player hit also plays one of
 * six random cries and lowers Global.PlayerHealth by one.
 */
using Otter;
using System;

namespace WatchWhatYouShoot.Entities
{
    class DeathBullet : Entity
    {
        public Spritemap<string> _spriteMap;

        private bool _first = true;
       
        private double _angleInRadians = 1;

        private float _speed = 2f;

        private Sound _ow1 = new Sound(Assets.SFX_OWONE, false);
        private Sound _ow2 = new Sound(Assets.SFX_OWTWO, false);
        private Sound _ow3 = new Sound(Assets.SFX_OWTHREE, false);
        private Sound _ow4 = new Sound(Assets.SFX_OWFOUR, false);
        private Sound _ow5 = new Sound(Assets.SFX_OWFIVE, false);
        private Sound _ow6 = new Sound(Assets.SFX_OWSIX, false);

        public DeathBullet(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.DEATHBULLET, 16, 16);
 
            SetHitbox(8, 8, new int[] { (int)Global.Type.DEATHBULLET });
            
            Collider.X = 4f;
            Collider.Y = 4f;
           
            addNewSprites();

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (_first){
                _first = false;

                // The player anchor here is offset by (18, 25), not the (25, 30) that the player's
                // own shot uses.
                Point target = new Point((int)Global.PlayerX + 18, (int)Global.PlayerY + 25);
                Point position = new Point((int)this.X, (int)this.Y);
                
                // Example: a bullet at (50, 50) and an anchor at (150, 50) give Atan2(0, -100) =
                // pi, so subtracting 2 times cos pi moves X right by 2 per update.
                _angleInRadians = Math.Atan2(position.Y - target.Y, position.X - target.X);
            }

            X -= _speed * (float)Math.Cos(_angleInRadians);
            Y -= _speed * (float)Math.Sin(_angleInRadians);

            // A wall stops the bullet; the player loses one health.
            // Only the first of wall, player and the map edge that holds ends it, so it dies once.
            Collider wallCollider =  Collider.Collide(this.X, this.Y, (int)Global.Type.SOLID);
            Collider playerCollider = Collider.Collide(this.X, this.Y, (int)Global.Type.PLAYER);
             

            if (wallCollider != null)
            {
               destroy();
            }
            else if(playerCollider != null)
            {
                // Each value from 1 through 6 plays the matching sound; the checks are separate
                // ifs, but at most one of them can match.
                int ow = Rand.Int(1,7);

                if (ow == 1)
                {
                    _ow1.Play();
                }
                if (ow == 2)
                {
                    _ow2.Play();
                }
                if (ow == 3)
                {
                    _ow3.Play();
                }
                if (ow == 4)
                {
                    _ow4.Play();
                }
                if (ow == 5)
                {
                    _ow5.Play();
                }
                if (ow == 6)
                {
                    _ow6.Play();
                }
                destroy();
                // RemoveSelf does not end this method, so the health change still runs after
                // destroy.
                Global.PlayerHealth--;
            }
            else if (X < 0 || X >= Global.MW || Y < 0 || Y >= Global.MH)
            {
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
            // Unlike Bullet, this places the burst at the bullet's own position with no offset.
            Scene.Add(new BulletDies(this.X, this.Y));
            RemoveSelf();
        }
    }
}
