/*
 * Drives one computer-controlled blue player that alternates between a random walk and a random
 * pause, firing blue lasers while it walks. Each Update first lets the base components move the
 * entity. It then runs the walk phase (pick a direction and speed, force the Axis), the stand
 * phase (release the Axis, count down) and finally the red-laser hit check. The _hMove/_vMove
 * flags carry the current phase to stopWalkingAnimations, which swaps a walking animation for the
 * matching standing one. When health reaches zero the entity adds a fresh BlueTeam at a fixed spot
 * and removes itself.
 */
using System;
using Otter;
using LaserBlasterTag;
using LaserBlasterTag.entities.lasers;

namespace LaserBlasterTag.entities.teams
{
    public class BlueTeam: Entity
    { 
        private Spritemap<String> _spriteMap;
        /// <summary>
        /// isTimeToMove asks the next Update to start a walk phase; stand marks the pause phase, so
        /// together they form the walk/stand cycle.
        /// </summary>
        private bool isTimeToMove, stand;
        /// <summary>
        /// rand holds the chosen move code; walkTimer and standTimer count the frames left in each
        /// phase.
        /// </summary>
        private int rand, walkTimer, standTimer;
        /// <summary>
        /// Strength passed to the Axis force calls, redrawn between 0.05 and 0.1 at each walk phase
        /// so each walk runs at a different pace.
        /// </summary>
        private float forcedSpeed;
        private bool _first;
        /// <summary>
        /// Becomes true once BLUEPLAYER is added to the movement collisions, so that addition
        /// happens at most once.
        /// </summary>
        private Boolean _canCollideBluePlayers;

        public Otter.BasicMovement Movement;

        /// <summary>
        /// The move flags are true while walking and false while standing; _setAnimOnce limits the
        /// walk animation to one Play per walk phase so it is not restarted every frame.
        /// </summary>
        private bool _hMove, _vMove, _setAnimOnce;
        /// <summary>
        /// _blueHealth counts hits left; _fireTimer counts frames until the next shot may be fired.
        /// </summary>
        private int _blueHealth, _fireTimer;

        public BlueTeam(float x, float y): base()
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
            this._hMove = false;
            this._vMove = false;
            this._setAnimOnce = true;
            this._blueHealth = 2;
            // A random first delay of 40 up to about 100 frames spreads out the first shots of
            // players spawned together.
            this._fireTimer = Rand.Int(40, 100);


            this.X = x;
            this.Y = y;
            // An 8x16 hitbox tagged BLUEPLAYER, offset 20 pixels right and 20 down inside the
            // 46x56 sprite frame.
            this.SetHitbox(8, 16, (int)Global.Type.BLUEPLAYER);
            this.Collider.X = 20;
            this.Collider.Y = 20;

            Axis Axis = Axis.CreateArrowKeys();
            this.Movement.Axis = Axis;
            this.Movement.Axis.AddKeys(Key.W, Key.D, Key.S, Key.A);

            // We also need to set the collider
            this.Movement.Collider = this.Collider;

            // Let's also handle a simple collision with the world too!
            this.Movement.AddCollision((int)Global.Type.SOLID);
            // Red players and both bases block this player like walls; BLUEPLAYER is left out here
            // and added later by checkIfCollidingWithBluePlayer.
            this.Movement.AddCollision((int)Global.Type.REDPLAYER);

            this.Movement.AddCollision((int)Global.Type.REDBASE);
            this.Movement.AddCollision((int)Global.Type.BLUEBASE);
            this.AddComponents(Axis, Movement);

            // addNewSprites must run before the first Play so that the named animations exist.
            this._spriteMap = new Spritemap<String>("assets/gfx/teams/blue.png", 46, 56);
            addNewSprites();

            this._spriteMap.Play("standRight", true);
            this.Graphic = _spriteMap;

            // Locked after the axis is wired up; the title-screen figures leave their axis
            // unlocked.
            this.Movement.Axis.Locked = true;


        }

        /// <summary>
        /// Move code 0 is never drawn; upLeft and any value that matches no named case take the
        /// switch's default, which moves up and left.
        /// </summary>
        private enum move
        {
            nothing, up, upRight, right, downRight, down, downLeft, left, upLeft
        }

        public override void Update()
        {
            // always allow movement, updates too
            base.Update();

            // This runs only on the first Update, once Scene is set. If the player spawned inside
            // a wall, a replacement is placed near the right edge and this one is
            // removed. The replacement runs the same check, so the process repeats until a free
            // spot is found.
            if (_first)
            {
                _first = false;
                if (Collider.Collide(X,Y,(int)Global.Type.SOLID) != null)
                {
                    Scene.Add(new BlueTeam(Rand.Int(Global.GAME.Width - 150, Global.GAME.Width - 64), Rand.Int(8, Global.GAME.Height - 64)));
                    destroy();
                }
            }

            // Start of a walk phase: 30 to about 100 frames, a new speed and direction, and
            // permission to start the walk animation once.
            if (this.isTimeToMove)
            {
                this.isTimeToMove = false;
                this.walkTimer = Rand.Int(30, 101);
                this.forcedSpeed = Rand.Float(0.05f, 0.1f);

                this.rand = this.getRandomNumber();
                this._setAnimOnce = true;
            }

            if (this.walkTimer > 0)
            {
                this.walkTimer--;
                // Diagonals reuse the right or left laser and animation, so shots only ever travel
                // in four directions.
                switch ((move)rand)
                {
                    // Each case forces the axis, fires one laser if _fireTimer has run out and
                    // redraws it at 40 to 100 frames, then starts its walk animation once.
                    case move.up:
                        this.Movement.Axis.ForceStateY(-this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            // Shot start points relative to the entity origin: up (23,29), down
                            // (23,33), right (27,26), left (19,26).
                            Scene.Add(new BlueLaser(this.X + 23, this.Y + 29, "Up", this));
                        }

                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkUp", true);
                        }
                        break;
                    case move.upRight:
                        // Negative Y is up on screen, so (+speed, -speed) moves up and to the
                        // right.
                        this.Movement.Axis.ForceState(this.forcedSpeed, -this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 27, this.Y + 26, "Right", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkRight", true);
                        }
                        break;
                    case move.right:
                        this.Movement.Axis.ForceStateX(this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 27, this.Y + 26, "Right", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkRight", true);
                        }
                        break;
                    case move.downRight:
                        this.Movement.Axis.ForceState(this.forcedSpeed, this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 27, this.Y + 26, "Right", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkRight", true);
                        }
                        break;
                    case move.down:
                        this.Movement.Axis.ForceStateY(this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 23, this.Y + 33, "Down", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkDown", true);
                        }
                        break;
                    case move.downLeft:
                        this.Movement.Axis.ForceState(-this.forcedSpeed, this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 19, this.Y + 26, "Left", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkLeft", true);
                        }
                        break;
                    case move.left:
                        this.Movement.Axis.ForceStateX(-this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 19, this.Y + 26, "Left", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkLeft", true);
                        }
                        break;
                    default:
                        // Reached for upLeft and for any unnamed value.
                        this.Movement.Axis.ForceState(-this.forcedSpeed, -this.forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new BlueLaser(this.X + 19, this.Y + 26, "Left", this));
                        }
                        if (this._setAnimOnce)
                        {
                            this._setAnimOnce = false;
                            this._spriteMap.Play("walkLeft", true);
                        }
                        break;
                }
                // The flags stay true for the whole walk, so stopWalkingAnimations leaves the walk
                // animation running.
                this._vMove = true;
                this._hMove = true;
            }

            // On the first frame after walkTimer runs out, the forced axis is released so the
            // player stops, and a pause of 40 to about 100 frames is drawn.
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

            // Also runs in the same frame the pause begins, so the flags drop at once and
            // stopWalkingAnimations shows the standing frame that frame; for example, standTimer
            // 40 gives 40 counted frames before the next walk.
            if (this.stand && this.standTimer > 0)
            {
                this.standTimer--;
                this._hMove = false;
                this._vMove = false;
            }

            // Ending the pause makes the next Update start a new walk phase.
            if (this.stand && this.standTimer <= 0)
            {
                this.stand = false;
                this.isTimeToMove = true;
            }

            // Counts down in both phases, but shots fire only while walking, so a timer that runs
            // out during a pause fires on the first frame of the next walk.
            if (this._fireTimer > 0) this._fireTimer--;

            // Must run after this frame's flags are set so that it sees the current phase.
            stopWalkingAnimations();

            Collider e;
            // Only one red laser is handled per frame. Each one is removed on contact so
            // it is not counted again.
            if ((e = Collider.Collide(X, Y, (int)Global.Type.REDLASER)) != null)
            {
                // This cast assumes that anything with the REDLASER tag is a RedLaser.
                RedLaser redLaser = (RedLaser)e.Entity;
                redLaser.destroy();
                // Health starts at 2, so the second red laser hit triggers the respawn below.
                _blueHealth--;
                // stopWalkingAnimations ignores "hit", so this animation keeps playing until the
                // next walk phase plays a walk animation.
                _spriteMap.Play("hit", true);
            }

            // The replacement starts with full health at (8,700) and runs its own first-frame wall
            // check.
            if (this._blueHealth <= 0)
            {
                Scene.Add(new BlueTeam(8, 700));
                destroy();
            }
        }

        /// <summary>
        /// Adds BLUEPLAYER collision only if this player overlaps no other blue player when it
        /// stops; otherwise it tries again at the next stop, so overlapping players can move apart
        /// before they begin blocking each other.
        /// </summary>
        private void checkIfCollidingWithBluePlayer()
        {
            if (Collider.Collide(X, Y, (int)Global.Type.BLUEPLAYER) == null)
            {
                this._canCollideBluePlayers = true;
                this.Movement.AddCollision((int)Global.Type.BLUEPLAYER);
            }
        }

        /// <summary>
        /// Draws the move code for a walk phase; codes without a named case fall to the up-left
        /// default.
        /// </summary>
        public int getRandomNumber()
        {
            return Rand.Int(1, 9);
        }

        /// <summary>
        /// Frame indices: 0,1 walk right, 4,5 left, 2,3 up, 6,7 down, and 8 is the hit frame; each
        /// standing animation is the first frame of its walking pair.
        /// </summary>
        public void addNewSprites()
        {
            float speedIdle = 6f;
            float speedWalk = 6f;
            this._spriteMap.Add("standRight", new int[1] { 0 }, speedIdle, speedIdle);
            this._spriteMap.Add("standLeft", new int[1] { 4 }, speedIdle, speedIdle);
            this._spriteMap.Add("standUp", new int[1] { 2 }, speedIdle, speedIdle);
            this._spriteMap.Add("standDown", new int[1] { 6 }, speedIdle, speedIdle);

            this._spriteMap.Add("walkRight", new int[2] { 0, 1 }, speedWalk, speedWalk);
            this._spriteMap.Add("walkLeft", new int[2] { 4, 5 }, speedWalk, speedWalk);
            this._spriteMap.Add("walkUp", new int[2] { 2, 3 }, speedWalk, speedWalk);
            this._spriteMap.Add("walkDown", new int[2] { 6, 7 }, speedWalk, speedWalk);
            // Repeating frame 8 four times holds the hit frame for four animation steps.
            this._spriteMap.Add("hit", new int[4] {8,8,8,8}, speedWalk, speedWalk);
        }

        /// <summary>
        /// Runs only when both move flags are false; it maps each walk animation to its standing
        /// frame and leaves any other animation, such as hit or an already standing one, playing.
        /// </summary>
        public void stopWalkingAnimations()
        {
            if (!this._hMove && !this._vMove)
            {
                switch (this._spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        this._spriteMap.Play("standLeft", true);
                        break;
                    case "walkRight":
                        this._spriteMap.Play("standRight", true);
                        break;
                    case "walkUp":
                        this._spriteMap.Play("standUp", true);
                        break;
                    case "walkDown":
                        this._spriteMap.Play("standDown", true);
                        break;
                    default:
                        break;
                }
            }
        }


        public override void Render()
        {
            base.Render();
        }


        /// <summary>
        /// Used both for the spawn-in-wall replacement and for death.
        /// </summary>
        public void destroy()
        {
            this.RemoveSelf();
        }

    }
}
