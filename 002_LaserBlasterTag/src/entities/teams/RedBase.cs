using Otter;
using System;

namespace LaserBlasterTag.entities.teams
{
    /// <summary>
    /// The red base. Its REDBASE hitbox is solid to BlueTeam movement.
    /// </summary>
    class RedBase: Entity
    {
        private Spritemap<String> _spriteMap;

        public RedBase(float x, float y): base(x,y)
        {
            this.SetHitbox(32, 32, (int)Global.Type.REDBASE);

            this._spriteMap = new Spritemap<String>("assets/gfx/teams/RedBase.png", 32, 32);
            addNewSprites();
            this._spriteMap.Play("normal", true);
            this.Graphic = _spriteMap;
        }

        /// <summary>
        /// The value is static, so it is shared by every RedBase and kept across scenes until
        /// something resets it.
        /// </summary>
        public static int RedBaseLife = 5;


        public override void Update()
        {
            base.Update();

            // Life drops by one on every frame that a blue laser overlaps the base, not once
            // per hit. The value can also go below zero.
            if (this.Collider.Collide(X,Y,(int)Global.Type.BLUELASER) != null)
            {
                RedBaseLife--;
            }
        }

        public void addNewSprites()
        {
            float speed = 10f;
            this._spriteMap.Add("normal", new int[2] { 0,1 }, speed, speed);
            this._spriteMap.Add("hit1", new int[2] { 0, 2 }, speed, speed);
            this._spriteMap.Add("hit2", new int[3] { 0, 2, 3 }, speed, speed);
            this._spriteMap.Add("hit3", new int[3] { 0, 3, 4 }, speed, speed);
            this._spriteMap.Add("hit4", new int[3] { 0, 4, 5 }, speed, speed);
            // The death animation runs at speed 3, faster than the speed 10 used by the other
            // animations.
            this._spriteMap.Add("death", new int[5] { 6, 7, 8, 9, 10 }, 3, 3);
            this._spriteMap.Add("smoldering", new int[2] {9,10}, speed, speed);
        }
    }
}
