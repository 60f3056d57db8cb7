/*
 * Draws a health bar that stays pinned to the view's top-left corner and shows one frame of a
 * strip sheet chosen from Global.PlayerHealth. The constructor builds a spritemap, registers one
 * single-frame animation per health step through addSprites, and starts on the first frame. Each
 * Update then moves the entity to the camera position and picks the animation from the shared
 * health value. Frame 0 matches full health of 50, and frame 50 matches health 0.
 */
using Otter;

namespace WatchWhatYouShoot.UI
{
    class Hearts : Entity
    {
        /// <summary>
        /// Slices hearts.png into frames and is also the entity's Graphic, so switching its
        /// animation changes what is drawn with no other step.
        /// </summary>
        Spritemap<string> sprite;

        public Hearts(float x, float y) : base(0f,0f)
        {
            // The position passed in here holds only until the first Update, which replaces it
            // with the camera position.
            X = x;
            Y = y;
            
            // Each frame is 720 pixels wide and 15 high. The animations registered in addSprites
            // refer to frames 0 to 50 of this slicing, so the image must hold at least 51 frames
            // of that size.
            sprite = new Spritemap<string>("assets/gfx/ui/hearts.png", 720, 15);
            // Must run before Play, because Play looks an animation up by name and "0" exists only
            // once this has registered it.
            addSprites();
            sprite.Play("0");

            // Without this assignment the spritemap would be updated but never rendered for this
            // entity.
            Graphic = sprite;
        }

        public override void Update()
        {
            // Copying the camera position every frame keeps the bar fixed on screen while the
            // scene scrolls beneath it.
            X = Scene.CameraX;
            Y =  Scene.CameraY;
            base.Update();
            // The animation name is 50 minus health. For example, health 47 plays "3", which shows
            // frame 3, and health 0 plays "50". A value above 50 or below 0 matches none of these
            // tests, so the last animation chosen stays on screen.
            if (Global.PlayerHealth == 50) sprite.Play("0");
            if (Global.PlayerHealth == 49) sprite.Play("1");
            if (Global.PlayerHealth == 48) sprite.Play("2");
            if (Global.PlayerHealth == 47) sprite.Play("3");
            if (Global.PlayerHealth == 46) sprite.Play("4");
            if (Global.PlayerHealth == 45) sprite.Play("5");
            if (Global.PlayerHealth == 44) sprite.Play("6");
            if (Global.PlayerHealth == 43) sprite.Play("7");
            if (Global.PlayerHealth == 42) sprite.Play("8");
            if (Global.PlayerHealth == 41) sprite.Play("9");
            if (Global.PlayerHealth == 40) sprite.Play("10");
            if (Global.PlayerHealth == 39) sprite.Play("11");
            if (Global.PlayerHealth == 38) sprite.Play("12");
            if (Global.PlayerHealth == 37) sprite.Play("13");
            if (Global.PlayerHealth == 36) sprite.Play("14");
            if (Global.PlayerHealth == 35) sprite.Play("15");
            if (Global.PlayerHealth == 34) sprite.Play("16");
            if (Global.PlayerHealth == 33) sprite.Play("17");
            if (Global.PlayerHealth == 32) sprite.Play("18");
            if (Global.PlayerHealth == 31) sprite.Play("19");
            if (Global.PlayerHealth == 30) sprite.Play("20");
            if (Global.PlayerHealth == 29) sprite.Play("21");
            if (Global.PlayerHealth == 28) sprite.Play("22");
            if (Global.PlayerHealth == 27) sprite.Play("23");
            if (Global.PlayerHealth == 26) sprite.Play("24");
            if (Global.PlayerHealth == 25) sprite.Play("25");
            if (Global.PlayerHealth == 24) sprite.Play("26");
            if (Global.PlayerHealth == 23) sprite.Play("27");
            if (Global.PlayerHealth == 22) sprite.Play("28");
            if (Global.PlayerHealth == 21) sprite.Play("29");
            if (Global.PlayerHealth == 20) sprite.Play("30");
            if (Global.PlayerHealth == 19) sprite.Play("31");
            if (Global.PlayerHealth == 18) sprite.Play("32");
            if (Global.PlayerHealth == 17) sprite.Play("33");
            if (Global.PlayerHealth == 16) sprite.Play("34");
            if (Global.PlayerHealth == 15) sprite.Play("35");
            if (Global.PlayerHealth == 14) sprite.Play("36");
            if (Global.PlayerHealth == 13) sprite.Play("37");
            if (Global.PlayerHealth == 12) sprite.Play("38");
            if (Global.PlayerHealth == 11) sprite.Play("39");
            if (Global.PlayerHealth == 10) sprite.Play("40");
            if (Global.PlayerHealth == 9) sprite.Play("41");
            if (Global.PlayerHealth == 8) sprite.Play("42");
            if (Global.PlayerHealth == 7) sprite.Play("43");
            if (Global.PlayerHealth == 6) sprite.Play("44");
            if (Global.PlayerHealth == 5) sprite.Play("45");
            if (Global.PlayerHealth == 4) sprite.Play("46");
            if (Global.PlayerHealth == 3) sprite.Play("47");
            if (Global.PlayerHealth == 2) sprite.Play("48");
            if (Global.PlayerHealth == 1) sprite.Play("49");
            if (Global.PlayerHealth == 0) sprite.Play("50");
        }

        public void addSprites()
        {
            // Each name maps to the single frame with the same index, so every animation is a
            // still image and the name doubles as the frame number. Adding a health step means
            // adding both a frame to the sheet and a matching line in Update.
            sprite.Add("0", new[] { 0 });
            sprite.Add("1", new[] { 1 });
            sprite.Add("2", new[] { 2 });
            sprite.Add("3", new[] { 3 });
            sprite.Add("4", new[] { 4 });
            sprite.Add("5", new[] { 5 });
            sprite.Add("6", new[] { 6 });
            sprite.Add("7", new[] { 7 });
            sprite.Add("8", new[] { 8 });
            sprite.Add("9", new[] { 9 });
            sprite.Add("10", new[] { 10 });
            sprite.Add("11", new[] { 11 });
            sprite.Add("12", new[] { 12 });
            sprite.Add("13", new[] { 13 });
            sprite.Add("14", new[] { 14 });
            sprite.Add("15", new[] { 15 });
            sprite.Add("16", new[] { 16 });
            sprite.Add("17", new[] { 17 });
            sprite.Add("18", new[] { 18 });
            sprite.Add("19", new[] { 19 });
            sprite.Add("20", new[] { 20 });
            sprite.Add("21", new[] { 21 });
            sprite.Add("22", new[] { 22 });
            sprite.Add("23", new[] { 23 });
            sprite.Add("24", new[] { 24 });
            sprite.Add("25", new[] { 25 });
            sprite.Add("26", new[] { 26 });
            sprite.Add("27", new[] { 27 });
            sprite.Add("28", new[] { 28 });
            sprite.Add("29", new[] { 29 });
            sprite.Add("30", new[] { 30 });
            sprite.Add("31", new[] { 31 });
            sprite.Add("32", new[] { 32 });
            sprite.Add("33", new[] { 33 });
            sprite.Add("34", new[] { 34 });
            sprite.Add("35", new[] { 35 });
            sprite.Add("36", new[] { 36 });
            sprite.Add("37", new[] { 37 });
            sprite.Add("38", new[] { 38 });
            sprite.Add("39", new[] { 39 });
            sprite.Add("40", new[] { 40 });
            sprite.Add("41", new[] { 41 });
            sprite.Add("42", new[] { 42 });
            sprite.Add("43", new[] { 43 });
            sprite.Add("44", new[] { 44 });
            sprite.Add("45", new[] { 45 });
            sprite.Add("46", new[] { 46 });
            sprite.Add("47", new[] { 47 });
            sprite.Add("48", new[] { 48 });
            sprite.Add("49", new[] { 49 });
            sprite.Add("50", new[] { 50 });
        }
    }
}
