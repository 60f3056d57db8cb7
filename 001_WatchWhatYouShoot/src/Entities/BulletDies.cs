/*
 * One-shot burst effect that plays a six-frame 32x32 animation and a quiet hiss as soon as it is
 * built, then removes itself.
 */
using Otter;

namespace WatchWhatYouShoot.Entities
{
    class BulletDies : Entity
    {
        private Spritemap<string> _spriteMap;

        private Sound _hiss = new Sound(Assets.SFX_HISS, false);

        public BulletDies(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.BULLETDIES, 32, 32);

            _spriteMap.Add("shoot", new int[] { 0, 1, 2, 3, 4, 5}, 5, 5);

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;

            _hiss.Volume = 0.02f;
            _hiss.Play();
        }

        public override void Update()
        {
            base.Update();

            // Index 5 is the last of the six frames, so the entity goes once the animation reaches
            // its end.
            if(_spriteMap.CurrentAnim == "shoot" && _spriteMap.CurrentFrameIndex == 5)
            {
                RemoveSelf();
            }
        }

    }
}
