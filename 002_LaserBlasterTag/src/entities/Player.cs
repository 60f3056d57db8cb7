/*
 * Drives the locally controlled red-team player each frame. WASD feeds a BasicMovement component
 * that is blocked by walls, both teams' players and both bases, while the arrow keys spawn
 * RedLaser shots. Update then picks walk or stand animations from button presses and releases,
 * publishes position and animation to Global, and checks for incoming blue lasers. Health lives in
 * Global.PlayerHealth; when it drops to zero or below, the player removes itself and the scene is
 * swapped for RedLoseScreen.
 */
using Otter;
using System;

using LaserBlasterTag;
using LaserBlasterTag.entities.lasers;

namespace LaserBlasterTag.entities
{
    public class Player : Entity
    {

        private Spritemap<String> _spriteMap;
        public static bool canPlayerCollide = true;
        public static bool isSpritemapChanged = true;

        /// <summary>
        /// These record whether a WASD key is held on each axis this frame, and
        /// stopWalkingAnimations only acts when both are false; arrow keys never set them.
        /// </summary>
        private bool _hMove;
        private bool _vMove;

        BasicMovement Movement;

        public Player (float x, float y) : base (0, 0)
        {
            _hMove = true;
            _vMove = true;
            
            Movement = new BasicMovement(200, 200, 200);

            X = x;
            Y = y;
            // The hitbox is an 8x16 box offset by (20, 20) inside the 46x56 sprite frame, so
            // collisions use a small area of the image rather than the whole frame.
            SetHitbox(8, 16, (int)Global.Type.PLAYER);
            Collider.X = 20;
            Collider.Y = 20;


            Axis axis = Axis.CreateWASD();

            Movement.Axis = axis;
            Movement.Collider = Collider;
            // Movement stops against any collider carrying one of these tags.
            Movement.AddCollision((int)Global.Type.SOLID);
            Movement.AddCollision((int)Global.Type.BLUEPLAYER);
            Movement.AddCollision((int)Global.Type.REDPLAYER);
            Movement.AddCollision((int)Global.Type.REDBASE);
            Movement.AddCollision((int)Global.Type.BLUEBASE);

            AddComponents(axis, Movement);
            loadCorrectSpritemap();
            Global.PlayerSpeed = Movement.Speed;
        }

        public override void Update()
        {
            // The camera then follows the player only inside a window: horizontally it centres on
            // X + 20 for 220 < X < 1180, and locks to -480 at or left of 220 or to 480 at or right
            // of 1180.
            base.Update();


            //camera instructions
            if (X > 220 && X < 1180)
                Scene.CameraX = (X + 20) - Scene.HalfWidth;
            else if (X <= 220)
                Scene.CameraX = -480;
            else if (X >= 1180)
                Scene.CameraX = 480;

            // Vertically it centres on Y + 50 while 110 < Y < 734, and locks to -320 at or above Y
            // 110.
            if (Y > 110 && Y < 734)
                Scene.CameraY = (Y + 50) - Scene.HalfHeight;
            else if (Y <= 110)
                Scene.CameraY = -320;
            else if (Y >= 304)
                Scene.CameraY = 304;
            Controller c = Global.PlayerSession.Controller;



            // These are published every frame, so other code can read the player's position and
            // animation without a reference to this entity.
            Global.PlayerX = X;
            Global.PlayerY = Y;
            Global.PlayerCurrentAnim = _spriteMap.CurrentAnim;


            if (c.Button("R").Pressed)
            {
                Console.WriteLine("testing! R was pressed.");
                Console.WriteLine("x: " + X + " y: " + Y);
            }

            // Each arrow press spawns one RedLaser at an offset muzzle point and passes this
            // player, so the laser can draw its trail back to the same offsets; those offsets must
            // match the ones in RedLaser.Render.
            if (c.Button("Up").Pressed)
                Scene.Add(new RedLaser(X + 23, Y + 29, "Up", this));
            if (c.Button("Right").Pressed)
                Scene.Add(new RedLaser(X + 27, Y + 26, "Right", this));
            if (c.Button("Left").Pressed)
                Scene.Add(new RedLaser(X + 19, Y + 26, "Left", this));
            if (c.Button("Down").Pressed)
                Scene.Add(new RedLaser(X + 23, Y + 33, "Down", this));

            // A fresh press picks a walk animation with priority left, right, up, down; arrow keys
            // count too, so firing also turns the player to face the shot.
            if (c.Button("A").Pressed || c.Button("Left").Pressed)
                _spriteMap.Play("walkLeft", true);
            else if (c.Button("D").Pressed || c.Button("Right").Pressed)
                _spriteMap.Play("walkRight", true);
            else if (c.Button("W").Pressed || c.Button("Up").Pressed)
                _spriteMap.Play("walkUp", true);
            else if (c.Button("S").Pressed || c.Button("Down").Pressed)
                _spriteMap.Play("walkDown", true);

            // When a direction is released, the player switches to another direction that is still
            // held, so it keeps facing the way it is moving; only one release is handled per
            // frame, checked in the order left, right, up, down.
            if (c.Button("A").Released || c.Button("Left").Released)
            {
                if (c.Button("W").Down || c.Button("Up").Down)
                    _spriteMap.Play("walkUp", true);
                else if (c.Button("S").Down || c.Button("Down").Down)
                    _spriteMap.Play("walkDown", true);
                else if (c.Button("D").Down || c.Button("Right").Down)
                    _spriteMap.Play("walkRight", true);
            }
            else if (c.Button("D").Released || c.Button("Right").Released)
            {
                if (c.Button("W").Down || c.Button("Up").Down)
                    _spriteMap.Play("walkUp", true);
                else if (c.Button("S").Down || c.Button("Down").Down)
                    _spriteMap.Play("walkDown", true);
                else if (c.Button("A").Down || c.Button("Left").Down)
                    _spriteMap.Play("walkLeft", true);
            }
            else if (c.Button("W").Released || c.Button("Up").Released)
            {
                if (c.Button("D").Down || c.Button("Right").Down)
                    _spriteMap.Play("walkRight", true);
                else if (c.Button("A").Down || c.Button("Left").Down)
                    _spriteMap.Play("walkLeft", true);
                else if (c.Button("S").Down || c.Button("Down").Down)
                    _spriteMap.Play("walkDown", true);
            }
            else if (c.Button("S").Released || c.Button("Down").Released)
            {
                if (c.Button("D").Down || c.Button("Right").Down)
                    _spriteMap.Play("walkRight", true);
                else if (c.Button("A").Down || c.Button("Left").Down)
                    _spriteMap.Play("walkLeft", true);
                else if (c.Button("W").Down || c.Button("Up").Down)
                    _spriteMap.Play("walkUp", true);
            }

            if (c.Button("A").Down)
                _hMove = true;
            else if (c.Button("D").Down)
                _hMove = true;
            else
                _hMove = false;

            if (c.Button("W").Down)
                _vMove = true;
            else if (c.Button("S").Down)
                _vMove = true;
            else
                _vMove = false;

            // This runs after the release handling, so a walk animation left playing with no WASD
            // held becomes the matching standing pose.
            stopWalkingAnimations();

            // Collide returns at most one blue laser, so at most one health point is lost per
            // update; the laser is removed so it cannot hit again next frame.
            if(Collider.Collide(X, Y, Tags.BLUELASERS) is Collider e)
            {
                BlueLaser laser = (BlueLaser)e.Entity;
                laser.destroy();
                Global.PlayerHealth--;
                _spriteMap.Play("hit", true);
            }

            if(!(Global.PlayerHealth>0))
            {
                destroy();
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new scenes.RedLoseScreen());
            }

        }

        /// <summary>
        /// Rebuilds the graphic from scratch: a fresh spritemap with 46x56 frames from the red
        /// sheet, every animation registered, standing facing down. It also resets the shared
        /// static flag.
        /// </summary>
        public void loadCorrectSpritemap()
        {
            isSpritemapChanged = false;
            _spriteMap = null;
            _spriteMap = new Spritemap<string>(Assets.PLAYER, 46, 56);
            addNewSprites();
            _spriteMap.Update();
            _spriteMap.Play("standDown", true);
            Graphic = _spriteMap;

        }

        /// <summary>
        /// The sheet layout is right 0-1, up 2-3, left 4-5 and down 6-7, with each standing pose
        /// the first frame of its walk pair and hit repeating frame 8. Both constants are 8, so all
        /// animations use the same values.
        /// </summary>
        public void addNewSprites()
        {
            const float WALKING_SPEED = 8;
            const float WALKING_SPEED_2 = 8;
            //Standing Animations
            _spriteMap.Add("standRight", new [] { 0 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("standLeft", new[] { 4 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("standUp", new[] { 2 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("standDown", new[] { 6 }, WALKING_SPEED, WALKING_SPEED);

            _spriteMap.Add("walkRight", new[] { 0, 1 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("walkLeft", new[] { 4, 5 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("walkUp", new[] { 2, 3 }, WALKING_SPEED_2, WALKING_SPEED_2);
            _spriteMap.Add("walkDown", new[] { 6, 7 }, WALKING_SPEED_2, WALKING_SPEED_2);
            _spriteMap.Add("hit", new[] { 8,8,8,8 }, WALKING_SPEED_2, WALKING_SPEED_2);


        }

        /// <summary>
        /// The hit animation and the standing poses match no case, so they keep playing.
        /// </summary>
        public void stopWalkingAnimations()
        {
            if(_hMove==false && _vMove==false)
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
