/*
 * Puff effect that drifts half a pixel sideways per update in a random direction, bobbing on a
 * cosine of its X, and removes itself at frame index 11, the end of three loops of frames 0 to 3.
 */
using Otter;
using System;

namespace WatchWhatYouShoot.Entities
{
    class Dust : Entity
    {
        private Spritemap<string> _spriteMap;

        private bool _one = true;

        private int drift;

        public Dust(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.DUST, 16, 16);

            _spriteMap.Add("shoot", new int[] { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 }, 5, 5);

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (_one)
            {
                _one = false;
                drift = Rand.Int(0, 2);
            }

            if(drift == 1)
            {
                X += 0.5f;
                // Y shifts by cos(X / 20), so the bob repeats every 40 pi, about 126 pixels, of
                // travel, and drift 0 goes left with the sign flipped.
                Y += (float)Math.Cos((X/20));
            }
            else
            {
                X -= 0.5f;
                Y -= (float)Math.Cos((X / 20));
            }


            if (_spriteMap.CurrentAnim == "shoot" && _spriteMap.CurrentFrameIndex == 11)
            {
                RemoveSelf();
            }
        }

    }
}
