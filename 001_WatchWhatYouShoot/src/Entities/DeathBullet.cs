using Otter;
using System;

namespace WatchWhatYouShoot.Entities
{
    /// <summary>
    /// Enemy projectile aimed once at the player's position at the moment it first updates; it does
    /// not track afterwards.
    /// </summary>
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
 
            SetHitbox(8, 8, new int[] { 5 });
            
            Collider.X = 4f;
            Collider.Y = 4f;
           
            addNewSprites();

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            // The target is locked on the first Update only, so the bullet keeps a straight line.
            if (_first){
                _first = false;

                // The offsets aim at the middle of the player sprite.
                Point mouse = new Point((int)Global.PlayerX + 18, (int)Global.PlayerY + 25);
                Point playerposition = new Point((int)this.X, (int)this.Y);
                
                _angleInRadians = Math.Atan2(playerposition.Y - mouse.Y, playerposition.X - mouse.X);
            }

            X -= _speed * (float)Math.Cos(_angleInRadians);
            Y -= _speed * (float)Math.Sin(_angleInRadians);

            // Tag 2 stops the bullet; tag 1 is treated as the player and costs one health.
            // Only the first of tag 2, tag 1 and the map edge that holds ends it, so it dies once.
            Collider gunCollider =  Collider.Collide(this.X, this.Y, 2);
            Collider lightCollider = Collider.Collide(this.X, this.Y, 1);
             

            if (gunCollider != null)
            {
               destroy();
            }
            else if(lightCollider != null)
            {
                // Upper-exclusive, so 1 to 6 picks one of the six sounds.
                int test = Rand.Int(1,7);

                if (test == 1)
                {
                    _ow1.Play();
                }
                if (test == 2)
                {
                    _ow2.Play();
                }
                if (test == 3)
                {
                    _ow3.Play();
                }
                if (test == 4)
                {
                    _ow4.Play();
                }
                if (test == 5)
                {
                    _ow5.Play();
                }
                if (test == 6)
                {
                    _ow6.Play();
                }
                destroy();
                // Runs after destroy, which only queues the removal, so the health loss still
                // happens.
                Global.PlayerHealth--;
            }
            else if (X < 0 || X >= 40*40 || Y < 0 || Y >= 40*40)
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
            Scene.Add(new BulletDies(this.X, this.Y));
            RemoveSelf();
        }
    }
}
