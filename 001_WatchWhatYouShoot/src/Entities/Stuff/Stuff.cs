using Otter;

namespace WatchWhatYouShoot.Entities.Stuff
{
    /// <summary>
    /// A piece of the lab. Its hitbox carries its own tag, which a player shot reads to choose what
    /// the player turns into; its sheet's frame 0 is what it, and the player as it, look like.
    /// </summary>
    class Prop : Entity
    {
        protected Spritemap<string> _spriteMap;

        public Prop(float x, float y, string sheet, Global.Type tag) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(sheet, 46, 56);
            SetHitbox(46, 56, new int[] { (int)tag });

            _spriteMap.Add("off", new int[] { 0 });
            _spriteMap.Play("off", true);

            Graphic = _spriteMap;
        }
    }

    class Desk : Prop
    {
        public Desk(float x, float y) : base(x, y, Assets.DESK, Global.Type.DESK) { }
    }

    class Computer : Prop
    {
        public Computer(float x, float y) : base(x, y, Assets.COMPUTER, Global.Type.COMPUTER) { }
    }

    class TestChamber : Prop
    {
        public TestChamber(float x, float y) : base(x, y, Assets.TESTCHAMBER, Global.Type.TESTCHAMBER) { }
    }

    /// <summary>
    /// Shows frame 1 once the dark ones arrive and Global.isRedLightOn is set.
    /// </summary>
    class RedLight : Prop
    {
        public RedLight(float x, float y) : base(x, y, Assets.REDLIGHT, Global.Type.REDLIGHT)
        {
            _spriteMap.Add("on", new int[] { 1 });
        }

        public override void Update()
        {
            base.Update();

            if (Global.isRedLightOn)
            {
                _spriteMap.Play("on", false);
            }
        }
    }
}
