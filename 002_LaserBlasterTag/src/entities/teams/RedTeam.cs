/*
 * Drives one computer-controlled red team member. Each frame, Update alternates between a walk
 * phase and a stand phase on random timers, steers the BasicMovement through forced axis states,
 * fires RedLaser shots along the walking direction and switches sprite animations. Collision with
 * other red members is switched on only after the member has stood somewhere free of them. A blue
 * laser touching the hitbox is removed and costs health. At zero health the member adds a fresh
 * RedTeam at a fixed spot before removing itself, so each removal is paired with a replacement.
 */
using System;
using Otter;

namespace LaserBlasterTag.entities.teams
{
    public class RedTeam : Entity
    {
        //Direction [U] - [UR] - [R] - [DR] - [D] - [DL] - [L] - [UL]
        enum move { nothing, up, upRight, right, downRight, down, downLeft, left, upLeft};
        //Animation
        Spritemap<String> _spriteMap;
        
        //Movement General Logic
        bool isTimeToMove = true;
        /// <summary>
        /// True during the stand phase. Together with isTimeToMove it drives the cycle of picking a
        /// direction, walking, standing and picking again.
        /// </summary>
        bool stand = false;
        
        //Movement Logic Timer Variables
        int rand = 0;
        /// <summary>
        /// Both timers count frames and are decremented once per Update.
        /// </summary>
        int walkTimer = 0;
        int standTimer = 0;
        
        //Movement Variables
        float forcedSpeed = Rand.Float(0.05f, 0.1f);
        bool _first = true;
        /// <summary>
        /// Members are spawned stacked on one point (OneRoom adds 100 at the same spot), so
        /// red-to-red collision stays off until the member is found clear of other red hitboxes.
        /// </summary>
        bool _canCollideRedPlayers = false;
        public BasicMovement Movement = new BasicMovement(1600, 1600, 1600);
        
        //checks for specified animations
        bool _hMove = false;
        /// <summary>
        /// These flags are set on every walking frame and cleared on every standing frame. When
        /// both are false, stopWalkingAnimations swaps the walk pose for a stand pose.
        /// </summary>
        bool _vMove = false;
        /// <summary>
        /// Lets each walk phase call Play for its walk animation only once. It is reset whenever a
        /// new walk is picked.
        /// </summary>
        bool _setAnimOnce = true;
        /// <summary>
        /// Two blue laser hits bring this to zero and trigger the respawn at the end of Update.
        /// </summary>
        int _redHealth = 2;
        /// <summary>
        /// Frames until the next shot. It counts down every frame, but shots fire only while
        /// walking, so a standing member holds a ready shot until its next walk.
        /// </summary>
        int _fireTimer = Rand.Int(40, 100);
        public RedTeam(float x, float y) : base(0, 0){
            X = x;
            Y = y;

            //Set the hitbox
            Axis playerAxis;
            // Tagged REDPLAYER so that blue lasers and other red members can find it. The 8x20 box
            // sits at offset 20,16 inside the 46x56 frame.
            SetHitbox(8, 20, (int)Global.Type.REDPLAYER);
            Collider.X = 20;
            Collider.Y = 16;
            //Add the movement and pass the axis as the parameter
            playerAxis = Axis.CreateArrowKeys();
            Movement.Axis = playerAxis;
            Movement.Axis.AddKeys(Key.W, Key.D, Key.S, Key.A);
            Movement.Collider = Collider;
            // Movement stops at solids, blue members and both bases. REDPLAYER is added later, by
            // checkIfCollidingWithRedPlayer.
            Movement.AddCollision((int)Global.Type.SOLID);
            Movement.AddCollision((int)Global.Type.BLUEPLAYER);
            Movement.AddCollision((int)Global.Type.REDBASE);
            Movement.AddCollision((int)Global.Type.BLUEBASE);
            AddComponents(playerAxis, Movement);

            _spriteMap = new Spritemap<string>("assets/gfx/teams/red.png", 46, 56);
            addNewSprites();
            _spriteMap.Play("standRight");
            
            Graphic = _spriteMap;
            
            // The axis is locked; Update moves the member through ForceState calls instead.
            Movement.Axis.Locked = true;
        }

        public override void Update()
        {
            base.Update();
            // Runs once. A member that starts on a solid tile adds a replacement at a random spot
            // near the right edge of the game area and removes itself. The replacement repeats
            // this check on its own first frame.
            if (_first){
                _first = false;
                
                if (Collider.Collide(X, Y, (int)Global.Type.SOLID) != null)
                {
                    Scene.Add(new RedTeam(Rand.Int(Global.GAME.Width - 150, Global.GAME.Width - 64), Rand.Int(8, Global.GAME.Height - 64)));
                    destroy();
                }
            }
            // Starts a new walk lasting 30 to 100 frames, with a fresh axis speed between 0.05 and
            // 0.1 and a fresh direction.
            if (isTimeToMove)
            {
                isTimeToMove = false;
                walkTimer = Rand.Int(30, 101);
                forcedSpeed = Rand.Float(0.05f, 0.1f);;
                rand = getRandomNumber();
                _setAnimOnce = true;
            }
            if (walkTimer > 0)
            {
                walkTimer--;
                // rand runs from 1 to 8, and 8 (upLeft) is handled by default. For example, rand 3
                // gives ForceStateX(+speed), a rightward walk. Diagonal walks reuse the horizontal
                // animation and laser direction, so upRight and downRight fire "Right" and play
                // walkRight.
                switch ((move)rand)
                {
                    case move.up:
                        Movement.Axis.ForceStateY(-forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            // Laser spawn offsets from X,Y depend on direction: 23,29 for up,
                            // 23,33 for down, 27,26 for right and 19,26 for left.
                            Scene.Add(new lasers.RedLaser(X + 23, Y + 29, "Up", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkUp");
                        }
                        break;
                    case move.upRight:
                        Movement.Axis.ForceState(forcedSpeed, -forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 27, Y + 26, "Right", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkRight");
                        }
                        break;
                    case move.right:
                        Movement.Axis.ForceStateX(forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 27, Y + 26, "Right", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkRight");
                        }
                        break;
                    case move.downRight:
                        Movement.Axis.ForceState(forcedSpeed, forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 27, Y + 26, "Right", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkRight");
                        }
                        break;
                    case move.down:
                        Movement.Axis.ForceStateY(forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 23, Y + 33, "Down", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkDown");
                        }
                        break;
                    case move.downLeft:
                        Movement.Axis.ForceState(-forcedSpeed, forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 19, Y + 26, "Left", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkLeft");
                        }
                        break;
                    case move.left:
                        Movement.Axis.ForceStateX(-forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 19, Y + 26, "Left", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkLeft");
                        }
                        break;
                    default:
                        Movement.Axis.ForceState(-forcedSpeed, -forcedSpeed);
                        if (_fireTimer <= 0)
                        {
                            _fireTimer = Rand.Int(40, 100);
                            Scene.Add(new lasers.RedLaser(X + 19, Y + 26, "Left", this));
                        }
                        if (_setAnimOnce){
                            _setAnimOnce = false;
                            _spriteMap.Play("walkLeft");
                        }
                        break;
                }
                // Keeps stopWalkingAnimations from replacing the walk animation during this frame.
                _vMove = true;
                _hMove = true;
            }
            // Runs once, when the walk runs out. It releases the forced axis, draws a stand
            // lasting 40 to 100 frames and retries enabling red-to-red collision.
            if (stand == false && walkTimer <= 0)
            {
                stand = true;
                Movement.Axis.ReleaseState();
                standTimer = Rand.Int(40, 101);

                if (_canCollideRedPlayers == false)
                {
                    checkIfCollidingWithRedPlayer();
                }
            }
            if (stand == true && standTimer > 0)
            {
                _hMove = false;
                _vMove = false;
                standTimer--;
            }
            // When the stand expires, a new walk is picked at the start of the next Update.
            if (stand == true && standTimer <= 0)
            {
                stand = false;
                isTimeToMove = true;
            }
            if (_fireTimer > 0)_fireTimer --;
            stopWalkingAnimations();
            // Collide returns a single collider, so at most one blue laser is removed and counted
            // per frame.
            Collider a = Collider.Collide(X, Y, (int)Global.Type.BLUELASER);
            if (a != null)
            {
                lasers.BlueLaser _blueLaser = (lasers.BlueLaser)a.Entity;
                _blueLaser.destroy();
                _redHealth --;
                _spriteMap.Play("hit");
            }
            // The replacement appears at 1380,8 and goes through the same first-frame solid check.
            if (_redHealth <= 0){
                Scene.Add(new RedTeam(1380, 8));
                destroy();
            }
        }

        /// <summary>
        /// Enables collision with red members only when no red hitbox overlaps this one at its
        /// current position. Otherwise it is tried again at the next stand.
        /// </summary>
        private void checkIfCollidingWithRedPlayer()
        {
            if (Collider.Collide(X, Y, (int)Global.Type.REDPLAYER) == null)
            {
                _canCollideRedPlayers = true;
                Movement.AddCollision((int)Global.Type.REDPLAYER);
            }
        }

        //move: 1 - Up, 2 - Up-Right, 3 - Right, 4 - Down-Right, 5 - Down, 6 - Down-Left, 7 - Left, 8 - Up-Left
        public int getRandomNumber()
        {
            // The result matches the move enum values above nothing.
            return Rand.Int(1, 9);
        }

        /// <summary>
        /// Frames 0 to 7 pair up per facing (right, up, left, down), and frame 8 is the hit pose.
        /// "hit" repeats frame 8 four times, so it lasts four delays.
        /// </summary>
        public void addNewSprites()
        {
            float actDelay = 6, actDelay2 = 6;
            _spriteMap.Add("standRight", new int[1] { 0 }, actDelay, actDelay);
            _spriteMap.Add("standLeft", new int[1] { 4 }, actDelay, actDelay);
            _spriteMap.Add("standUp", new int[1] { 2 }, actDelay, actDelay);
            _spriteMap.Add("standDown", new int[1] { 6 }, actDelay, actDelay);

            _spriteMap.Add("walkRight", new int[2] { 0, 1 }, actDelay, actDelay);
            _spriteMap.Add("walkLeft", new int[2] { 4, 5 }, actDelay, actDelay);
            _spriteMap.Add("walkUp", new int[2] { 2, 3 }, actDelay2, actDelay2);
            _spriteMap.Add("walkDown", new int[2] { 6, 7 }, actDelay2, actDelay2);
            
            _spriteMap.Add("hit", new int[4] {8, 8, 8, 8}, actDelay2, actDelay2);
        }
        
        
        /// <summary>
        /// Only the four walk animations are mapped. Any other current animation, such as hit,
        /// keeps playing.
        /// </summary>
        public void stopWalkingAnimations()
        {
            if (_hMove == false && _vMove == false)
            {
                switch(_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft");
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight");
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp");
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown");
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
