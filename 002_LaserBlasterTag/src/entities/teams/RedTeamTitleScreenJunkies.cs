/*
 * A red team member that wanders without shooting, changing animation or taking damage. Update
 * runs a random cycle: it forces the axis in one of eight directions for 30 to 100 frames, then
 * releases it and stands for 40 to 100 frames. Movement collides with solid tiles, and with other
 * red members only once it has stood clear of them. A member spawned on a solid tile replaces
 * itself on its first frame.
 */
using System;
using Otter;

//THIS ENTITY IS ONLY MADE FOR THE TITLE SCREEN!

namespace LaserBlasterTag.entities.teams
{
    public class RedTeamTitleScreenJunkies : Entity
    {
        //Direction [U] - [UR] - [R] - [DR] - [D] - [DL] - [L] - [UL]
        enum move { nothing, up, upRight, right, downRight, down, downLeft, left, upLeft};
        //Animation
        Spritemap<String> _spriteMap;
        
        //Movement General Logic
        bool isTimeToMove = true;
        bool stand = false;
        
        //Movement Logic Timer Variables
        int rand = 0;
        int walkTimer = 0;
        int standTimer = 0;
        
        //Movement Variables
        float forcedSpeed = Rand.Float(0.05f, 0.1f);
        public BasicMovement Movement = new BasicMovement(1600, 1600, 1600);
        
        //becomes true once no other red player overlaps this one
        bool _canCollideRedPlayers = false;
        
        public RedTeamTitleScreenJunkies(float x, float y) : base(0, 0){
            X = x;
            Y = y;

            //Set the hitbox
            Axis playerAxis;
            // The 8x8 box sits at offset 20,18 inside the 46x56 frame.
            SetHitbox(8, 8, (int)Global.Type.REDPLAYER);
            Collider.X = 20;
            Collider.Y = 18;
            //Add the movement and pass the axis as the parameter
            playerAxis = Axis.CreateArrowKeys();
            Movement.Axis = playerAxis;
            Movement.Axis.AddKeys(Key.W, Key.D, Key.S, Key.A);
            Movement.Collider = Collider;
            // Only solids at first. REDPLAYER is added by checkIfCollidingWithRedPlayer once no
            // other red member overlaps.
            Movement.AddCollision((int)Global.Type.SOLID);
            AddComponents(playerAxis, Movement);

            _spriteMap = new Spritemap<string>("assets/gfx/teams/red.png", 46, 56);
            addNewSprites();
            // A single frame is registered, so the sprite never changes.
            _spriteMap.Play("stand");
            
            Graphic = _spriteMap;
        }

        /// <summary>
        /// Cleared on the first Update, so the solid check below runs once.
        /// </summary>
        bool _first = true;
        public override void Update()
        {
            base.Update();
            if (_first){
                _first = false;
                
                // The replacement lands at a random spot near the right edge of the game area and
                // runs this same check on its own first frame.
                if (Collider.Collide(X, Y, (int)Global.Type.SOLID) != null)
                {
                    Scene.Add(new RedTeamTitleScreenJunkies(Rand.Int(Global.GAME.Width - 150, Global.GAME.Width - 64), Rand.Int(8, Global.GAME.Height - 64)));
                    destroy();
                }
            }
            // Draws walk length, speed (0.05 to 0.1) and direction together for the coming walk.
            if (isTimeToMove)
            {
                isTimeToMove = false;
                walkTimer = Rand.Int(30, 101);
                forcedSpeed = Rand.Float(0.05f, 0.1f);
                rand = getRandomNumber();
            }
            if (walkTimer > 0)
            {
                walkTimer--;
                // rand is 1 to 8, and 8 (upLeft) falls to default. For example, rand 6 forces
                // (-speed, +speed), moving down-left.
                switch ((move)rand)
                {
                    case move.up:
                        Movement.Axis.ForceStateY(-forcedSpeed);
                        break;
                    case move.upRight:
                        Movement.Axis.ForceState(forcedSpeed, -forcedSpeed);
                        break;
                    case move.right:
                        Movement.Axis.ForceStateX(forcedSpeed);
                        break;
                    case move.downRight:
                        Movement.Axis.ForceState(forcedSpeed, forcedSpeed);
                        break;
                    case move.down:
                        Movement.Axis.ForceStateY(forcedSpeed);
                        break;
                    case move.downLeft:
                        Movement.Axis.ForceState(-forcedSpeed, forcedSpeed);
                        break;
                    case move.left:
                        Movement.Axis.ForceStateX(-forcedSpeed);
                        break;
                    default:
                        Movement.Axis.ForceState(-forcedSpeed, -forcedSpeed);
                        break;
                }
            }
            // Entered once per walk, when walkTimer reaches zero. It also retries enabling
            // red-to-red collision.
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
            // When the stand ends, isTimeToMove triggers a new pick on the next frame.
            if (stand == true && standTimer > 0) standTimer--;
            if (stand == true && standTimer <= 0)
            {
                stand = false;
                isTimeToMove = true;
            }
        }

        /// <summary>
        /// Adds REDPLAYER collision only if no red hitbox overlaps at the current position.
        /// Otherwise it waits for the next stand.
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
            return Rand.Int(1, 9);
        }

        public void addNewSprites()
        {
            float actDelay = 6;
            _spriteMap.Add("stand", new int[1] { 0 }, actDelay, actDelay);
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
