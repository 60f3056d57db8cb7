/*
 * A destructible blue base: each red laser that touches it is removed and lowers
 * Global.BlueBaseHealth by one, and the remaining health selects a damage animation. At zero the
 * death animation plays, turns into a smoldering loop on its last frame, and after 200 more
 * updates the scene is replaced by RedWinScreen. playOnce ensures each health step starts its
 * animation once instead of restarting it every update.
 */
using Otter;
using System;
using LaserBlasterTag.scenes;
using LaserBlasterTag.entities.lasers;

namespace LaserBlasterTag.entities.teams
{
    class BlueBase : Entity
    {
        Spritemap<String> _spriteMap;
        bool playOnce;
        int _endGameTimer;

        public BlueBase(float x, float y) : base(x, y)
        {
            playOnce = true;
            _endGameTimer = 200;


            // Player's movement collides with this tag, so the player cannot walk through the
            // base.
            SetHitbox(32, 32, (int)Global.Type.BLUEBASE);
            _spriteMap = new Spritemap<string>(Assets.BLUEBASE, 32, 32);
            addNewSprites();
            _spriteMap.Play("normal", true);
            Graphic = _spriteMap;

        }
        public override void Update()
        {
            base.Update();
            // At most one red laser is handled per update; setting playOnce lets the matching
            // health check below start a new animation.
            if (Collider.Collide(X, Y, Tags.REDLASERS) is Collider e)
            {
                var laser = (RedLaser)e.Entity;
                laser.destroy();
                playOnce = true;
                Global.BlueBaseHealth--;
            }

            // Health 4 down to 1 maps to hit1 through hit4, and 0 maps to death. Above 4, playOnce
            // stays set with no animation change until health reaches 4.
            if (Global.BlueBaseHealth == 4 && playOnce == true)
            {
                playOnce = false;
                _spriteMap.Play("hit1", true);
            }
            if (Global.BlueBaseHealth == 3 && playOnce == true)
            {
                playOnce = false;
                _spriteMap.Play("hit2", true);
            }
            if (Global.BlueBaseHealth == 2 && playOnce == true)
            {
                playOnce = false;
                _spriteMap.Play("hit3", true);
            }
            if (Global.BlueBaseHealth == 1 && playOnce == true)
            {
                playOnce = false;
                _spriteMap.Play("hit4", true);
            }
            if (Global.BlueBaseHealth == 0 && playOnce == true)
            {
                playOnce = false;
                _spriteMap.Play("death", true);
            }

            // Index 4 is the fifth and last death frame, so smoldering starts once the collapse
            // finishes.
            if(_spriteMap.CurrentAnim == "death" && _spriteMap.CurrentFrameIndex == 4)
            {
                _spriteMap.Play("smoldering", true);
            }

            if(_spriteMap.CurrentAnim=="smoldering")
            {
                // The timer counts only while smoldering; starting from 200, the swap to the win
                // screen happens on the 200th smoldering update.
                _endGameTimer--;
            }

            if(_spriteMap.CurrentAnim=="smoldering" && _endGameTimer<=0)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new RedWinScreen());
            }
        }

        public void addNewSprites()
        {
            const float WALKING_SPEED = 10f;
            _spriteMap.Add("normal", new[] { 0, 1 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("hit1", new[] { 0, 2 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("hit2", new[] { 0, 2, 3 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("hit3", new[] { 0, 3, 4 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("hit4", new[] { 0, 4, 5 }, WALKING_SPEED, WALKING_SPEED);
            _spriteMap.Add("death", new[] { 6, 7, 8, 9, 10 }, 3, 3);
            _spriteMap.Add("smoldering", new[] { 9, 10 }, WALKING_SPEED, WALKING_SPEED);
        }

    }
}
