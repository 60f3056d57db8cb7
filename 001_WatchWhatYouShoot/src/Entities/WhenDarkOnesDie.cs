using Otter;

namespace WatchWhatYouShoot.Entities
{
    /// <summary>
    /// One-shot effect where a dark one dies; it removes itself on its last frame.
    /// </summary>
    class WhenDarkOnesDie : Entity
    {
        private Spritemap<string> _spriteMap;

        public WhenDarkOnesDie(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.DARKONEDIES, 64, 64);

            _spriteMap.Add("die", new int[] { 0, 1, 2, 3, 4, 5 }, 5, 5);

            _spriteMap.Play("die", true);

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (_spriteMap.CurrentFrameIndex == 5)
            {
                RemoveSelf();
            }
        }
    }
}
