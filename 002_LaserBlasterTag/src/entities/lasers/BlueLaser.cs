/*
 * A blue shot that moves 10 pixels per update in one of four directions and draws a blue line back
 * to a muzzle point on the entity that fired it. It is removed on touching a SOLID collider or
 * when its life counter runs out; Player checks its BLUELASERS tag to take damage.
 */
using Otter;
using System;

namespace LaserBlasterTag.entities.lasers
{
    class BlueLaser : Entity
    {
        private int life;
        private float _speed;
        private String _direction;
        private Entity _e;


        public BlueLaser(float x, float y, String direction, Entity e) : base(0, 0)
        {
            life = 100;
            _speed = 10;
            _direction = "";

            X = x;
            Y = y;
            _e = e;

            Image _blueLaser = Image.CreateCircle(2, Color.Blue);
            Image _whiteLaser = Image.CreateCircle(1, Color.White);
            // The 4x4 box offset by -2 on each axis is centred on X, Y, matching the centred
            // circles.
            SetHitbox(4, 4, Tags.BLUELASERS);
            Collider.X = -2F;
            Collider.Y = -2F;
            _direction = direction;

            
            AddGraphic(_blueLaser);
            AddGraphic(_whiteLaser);
            _whiteLaser.CenterOrigin();
            _blueLaser.CenterOrigin();
        }

        public override void Update()
        {
            base.Update();

            // The check comes before the decrement, so starting from 100 the laser is removed on
            // its 102nd update.
            if (life < 0)
                RemoveSelf();
            life--;

            if (_direction == "Right")
                X += _speed;
            else if (_direction == "Up")
                Y -= _speed;
            else if (_direction == "Left")
                X -= _speed;
            else if (_direction == "Down")
                Y += _speed;

            if (Collider.Collide(X, Y, Tags.SOLID) != null)
                destroy();
                
        }

        public override void Render()
        {
            base.Render();
            // These are the same offsets Player adds when spawning shots, so the trail follows the
            // shooter's current muzzle point as it moves.
            if (_direction == "Right")
                Draw.Line(X, Y, _e.X +27, _e.Y+26, Color.Blue);
            else if (_direction == "Up")
                Draw.Line(X, Y, _e.X +23, _e.Y +29, Color.Blue);
            else if (_direction == "Left")
                Draw.Line(X, Y, _e.X +19, _e.Y +26, Color.Blue);
            else if (_direction == "Down")
                Draw.Line(X, Y, _e.X +23, _e.Y +33, Color.Blue);
        }

        public void destroy()
        {
            RemoveSelf();
        }

        


    }
}
