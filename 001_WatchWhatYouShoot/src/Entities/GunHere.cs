/*
 * Static 64x64 marker whose 32x32 hitbox at offset (8, 15) carries the COMPUTER tag, so player
 * shots treat it as a computer and DarkOne teleports off it.
 */
using Otter;

namespace WatchWhatYouShoot.Entities
{
    class GunHere : Entity
    {
        private Spritemap<string> _spriteMap;

        public GunHere(float x, float y) : base()
        {
            X = x;
            Y = y;

            _spriteMap = new Spritemap<string>(Assets.GUNHERE, 64, 64);

            SetHitbox(32, 32, new int[] { (int)Global.Type.COMPUTER });
            Collider.X = 8f;
            Collider.Y = 15f;


            _spriteMap.Add("shoot", new int[] { 0 }, 5, 5);

            _spriteMap.Play("shoot", true);

            Graphic = _spriteMap;
        }
    }
}
