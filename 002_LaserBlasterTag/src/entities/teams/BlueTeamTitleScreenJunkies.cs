/*
 * Moves a decorative blue figure with the same random walk-and-pause cycle as BlueTeam, but it
 * never fires, takes no hits and shows a single frame. Update forces the Axis in a random
 * direction for a counted number of frames, releases it for a counted pause, and repeats. The
 * first Update replaces a figure that started inside a wall. Walls block it from the start, and
 * other blue figures block it only after it has stopped clear of them.
 */
using Otter;
using System;

namespace LaserBlasterTag.entities.teams
{
    class BlueTeamTitleScreenJunkies : Entity
    {
        private Spritemap<String> _spriteMap;
        private bool isTimeToMove, stand;
        private int rand, walkTimer, standTimer;
        private float forcedSpeed;
        /// <summary>
        /// Holds the wall check back until the first Update, when Scene is set.
        /// </summary>
        private bool _first;
        /// <summary>
        /// Ensures the BLUEPLAYER collision is added at most once.
        /// </summary>
        private bool _canCollideBluePlayers;

        public Otter.BasicMovement Movement;

        public BlueTeamTitleScreenJunkies(float x, float y) : base()
        {
            this.isTimeToMove = true;
            this.stand = false;
            this.rand = 0;
            this.walkTimer = 0;
            this.standTimer = 0;
            this.forcedSpeed = Rand.Float(0.05f, 0.1f);
            this._first = true;
            this._canCollideBluePlayers = false;
            this.Movement = new BasicMovement(1600f, 1600f, 1600f);
            

            this.X = x;
            this.Y = y;
            // An 8x8 hitbox offset to (20,18) inside the 46x56 frame, smaller than BlueTeam's 8x16
            // but carrying the same BLUEPLAYER tag.
            this.SetHitbox(8, 8, (int)Global.Type.BLUEPLAYER);
            this.Collider.X = 20;
            this.Collider.Y = 18;

            Axis Axis = Axis.CreateArrowKeys();
            this.Movement.Axis = Axis;
            this.Movement.Axis.AddKeys(Key.W, Key.D, Key.S, Key.A);

            // We also need to set the collider
            this.Movement.Collider = this.Collider;
            
            // Let's also handle a simple collision with the world too!
            this.Movement.AddCollision((int)Global.Type.SOLID);

            // Walls are the only collision at the start; BLUEPLAYER is added later by
            // checkIfCollidingWithBluePlayer.
            this.AddComponents(Axis, Movement);

            this._spriteMap = new Spritemap<String>("assets/gfx/teams/blue.png", 46, 56);
            addNewSprites();
            // The only animation is one frame, so the figure slides around showing frame 0.
            this._spriteMap.Play("stand", true);
            this.Graphic = _spriteMap;
        }


        /// <summary>
        /// Move code 0 is never drawn; upLeft and any unnamed value take the default case, which
        /// moves up and left.
        /// </summary>
        private enum move
        {
            nothing, up, upRight, right, downRight, down, downLeft, left, upLeft
        }

        public override void Update()
        {
            // always allow movement, updates too
            base.Update();

            // On the first frame, a figure that spawned overlapping a wall is replaced
            // at a random spot near the right edge. That retry repeats until a figure lands clear.
            if (_first)
            {
                _first = false;
                if (Collider.Collide(X,Y,(int)Global.Type.SOLID) != null)
                {
                    Scene.Add(new BlueTeamTitleScreenJunkies(Rand.Int(Global.GAME.Width - 150, Global.GAME.Width - 64), Rand.Int(8, Global.GAME.Height - 64)));
                    destroy();
                }
            }

            // Starts a walk phase of 30 to about 100 frames with a new speed and direction.
            if (this.isTimeToMove)
            {
                this.isTimeToMove = false;
                this.walkTimer = Rand.Int(30, 101);
                this.forcedSpeed = Rand.Float(0.05f, 0.1f);

                this.rand = this.getRandomNumber();
            }

            if (this.walkTimer > 0)
            {
                this.walkTimer--;
                // Negative Y is up on screen, so each case pairs signs to match its name, for
                // example (+speed, -speed) for upRight.
                switch ((move)rand)
                {
                    case move.up:
                        this.Movement.Axis.ForceStateY(-this.forcedSpeed);
                        break;
                    case move.upRight:
                        this.Movement.Axis.ForceState(this.forcedSpeed, -this.forcedSpeed);
                        break;
                    case move.right:
                        this.Movement.Axis.ForceStateX(this.forcedSpeed);
                        break;
                    case move.downRight:
                        this.Movement.Axis.ForceState(this.forcedSpeed, this.forcedSpeed);
                        break;
                    case move.down:
                        this.Movement.Axis.ForceStateY(this.forcedSpeed);
                        break;
                    case move.downLeft:
                        this.Movement.Axis.ForceState(-this.forcedSpeed, this.forcedSpeed);
                        break;
                    case move.left:
                        this.Movement.Axis.ForceStateX(-this.forcedSpeed);
                        break;
                    default:
                        this.Movement.Axis.ForceState(-this.forcedSpeed, -this.forcedSpeed);
                        break;
                }
            }

            // On the first frame after the walk ends, the axis is released and a pause of 40 to
            // about 100 frames is drawn.
            if ((!this.stand) && this.walkTimer <= 0)
            {
                this.stand = true;
                this.Movement.Axis.ReleaseState();
                this.standTimer = Rand.Int(40, 101);

                // check if colliding with blue player
                if (!_canCollideBluePlayers)
                {
                    checkIfCollidingWithBluePlayer();
                }
            }

            if (this.stand && this.standTimer > 0)
            {
                this.standTimer--;
            }

            // Ending the pause makes the next Update draw a new walk phase.
            if (this.stand && this.standTimer <= 0)
            {
                this.stand = false;
                this.isTimeToMove = true;
            }

        }

        /// <summary>
        /// Adds BLUEPLAYER collision only when this figure overlaps no other blue figure at a stop;
        /// otherwise it retries at the next stop, so figures spawned together can first move apart.
        /// </summary>
        private void checkIfCollidingWithBluePlayer()
        {
            if (Collider.Collide(X, Y, (int)Global.Type.BLUEPLAYER) == null)
            {
                this._canCollideBluePlayers = true;
                this.Movement.AddCollision((int)Global.Type.BLUEPLAYER);
            }
        }


        public int getRandomNumber()
        {
            // Draws the move code; the upper bound is one lower than in BlueTeam.
            return Rand.Int(1, 8);
        }

        public void addNewSprites()
        {
            float speed = 6f;
            this._spriteMap.Add("stand", new int[1] { 0 }, speed, speed);
        }


        public override void Render()
        {
            base.Render();
        }


        public void destroy()
        {
            this.RemoveSelf();
        }
    }
}
