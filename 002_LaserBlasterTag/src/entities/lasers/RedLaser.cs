/*
 * A red shot that moves 10 pixels per update in one of four directions and draws a red line back
 * to a muzzle point on the Player that fired it. It is removed on touching a SOLID collider or
 * when its life runs out; BlueBase checks its REDLASERS tag to take damage.
 */
using Otter;
using System;

namespace LaserBlasterTag.entities.lasers
{
    class RedLaser : Entity
    {
        private int life;
        private float _speed;
        private String _direction;
        private Entity _e;


        public RedLaser(float x, float y, String direction, Entity e) : base(0, 0)
        {
            life = 200;
            _speed = 10;
            _direction = "";

            X = x;
            Y = y;
            _e = e;

            Image _redLaser = Image.CreateCircle(2, Color.Red);
            Image _whiteLaser = Image.CreateCircle(1, Color.White);
            // The 4x4 box offset by -2 on each axis is centred on X, Y, matching the centred
            // circles.
            SetHitbox(4, 4, Tags.REDLASERS);
            Collider.X = -2F;
            Collider.Y = -2F;
            _direction = direction;

            
            AddGraphic(_redLaser);
            AddGraphic(_whiteLaser);
            _whiteLaser.CenterOrigin();
            _redLaser.CenterOrigin();



        }

        public override void Update()
        {
            base.Update();

            // The check comes before the decrement, so starting from 200 the laser is removed on
            // its 202nd update.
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
            // These offsets equal Player's spawn offsets, so the trail ends at the shooter's
            // current muzzle point.
            if (_direction == "Right")
                Draw.Line(X, Y, _e.X +27, _e.Y+26, Color.Red);
            else if (_direction == "Up")
                Draw.Line(X, Y, _e.X +23, _e.Y +29, Color.Red);
            else if (_direction == "Left")
                Draw.Line(X, Y, _e.X +19, _e.Y +26, Color.Red);
            else if (_direction == "Down")
                Draw.Line(X, Y, _e.X +23, _e.Y +33, Color.Red);
        }

        public void destroy()
        {
            RemoveSelf();
        }

        


    }
}
