/*
 * Gun pickup that stays where it was placed, with a LABGUN-tagged hitbox, until
 * Global.isLabGunInContactWithPlayer turns true. From then on, each update it stops colliding and
 * snaps to the player, choosing a facing frame and an offset from Global.PlayerCurrentAnim. The
 * walk and stand animations for one direction share the same placement.
 */
using Otter;

namespace WatchWhatYouShoot.Entities
{
    class LabGun : Entity
    {
        private Spritemap<string> _spriteMap;

        public LabGun(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.LABGUN, 32, 32);

            SetHitbox(30, 20, new int[] { (int)Global.Type.LABGUN });
            // The 30x20 box starts at the frame's left edge and 8 pixels down the 32x32 frame.
            Collider.Y = 8f;

            addNewSprites();

            _spriteMap.Play("Left", true);
           

            Graphic = _spriteMap;
            
        }

        public override void Update()
        {
            base.Update();

            if (Global.isLabGunInContactWithPlayer)
            {
                // Turning off Collidable keeps the carried gun out of LABGUN collision checks.
                Collidable = false;

                // An animation name that is not listed leaves the gun at its last position and
                // frame.
                switch (Global.PlayerCurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("Left", true);
                        X = Global.PlayerX - 8;
                        Y = Global.PlayerY + 15;
                        break;

                    case "walkRight":
                        _spriteMap.Play("Right", true);
                        // Example: a player at (100, 100) facing right puts the gun at (120, 115).
                        X = Global.PlayerX + 20;
                        Y = Global.PlayerY + 15;
                        break;

                    case "walkUp":
                        _spriteMap.Play("Up", true);
                        X = Global.PlayerX + 5;
                        Y = Global.PlayerY + 5;
                        break;

                    case "walkDown":
                        _spriteMap.Play("Down", true);
                        X = Global.PlayerX + 5;
                        // When facing down, the gun sits 35 below the player's origin, the lowest
                        // of the four placements.
                        Y = Global.PlayerY + 35;
                        break;

                    case "standLeft":
                        _spriteMap.Play("Left", true);
                        X = Global.PlayerX - 8;
                        Y = Global.PlayerY + 15;
                        break;

                    case "standRight":
                        _spriteMap.Play("Right", true);
                        X = Global.PlayerX + 20;
                        Y = Global.PlayerY + 15;
                        break;

                    case "standUp":
                        _spriteMap.Play("Up", true);
                        X = Global.PlayerX + 5;
                        Y = Global.PlayerY + 5;
                        break;

                    case "standDown":
                        _spriteMap.Play("Down", true);
                        X = Global.PlayerX + 5;
                        Y = Global.PlayerY + 35;
                        break;
                }
            }
        }

        public void addNewSprites()
        {
            // The frame order in the sheet is right, left, up, down, and the constructor starts on
            // Left.
            _spriteMap.Add("Right", new int[] { 0 }, 4, 4);
            _spriteMap.Add("Left", new int[] { 1 }, 4, 4);
            _spriteMap.Add("Up", new int[] { 2}, 4, 4);
            _spriteMap.Add("Down", new int[] { 3 }, 4, 4);
        }

        public override void Render()
        {
            base.Render();
        }

    }
}
