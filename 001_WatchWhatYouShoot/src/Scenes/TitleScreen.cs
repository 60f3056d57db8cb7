/*
 * Shows the title art and two centred lines of text, then waits for the Start button. On a press
 * it resets the shared player and level values in Global and replaces itself with StartingArea.
 * WinScreen returns here, so every new run starts from these same values.
 */
using Otter;

using WatchWhatYouShoot.Entities;

namespace WatchWhatYouShoot.Scenes
{
    class TitleScreen: Scene
    {
        public Image titleImage = new Image("assets/gfx/menus/titleImage.png");
        public Text enterText = new Text("You've got to", 40);
        public Text enterText2 = new Text("Click Enter to Start!", 40);

        public TitleScreen() : base(0,0)
        {
            // Shrinks the title image vertically only, to 80% of its height; its width is
            // unchanged.
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            enterText.OutlineColor = new Color("fff111");
            enterText.OutlineThickness = 12;
            enterText.CenterOrigin();
            // CenterOrigin makes X the middle of the text, so this centres each line horizontally
            // on the game window.
            enterText.X = Otter.Global.GAME.HalfWidth;
            enterText.Y = 230;
            enterText2.OutlineColor = new Color("fff111");
            enterText2.OutlineThickness = 12;
            enterText2.CenterOrigin();
            enterText2.X = Otter.Global.GAME.HalfWidth;
            enterText2.Y = 280;
            AddGraphic(enterText);
            AddGraphic(enterText2);
        }

        public override void Update()
        {
            base.Update();
            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                Global.PlayerSpeed = 3;
                Global.PlayerHealth = 50;
                Global.PlayerCurrentAnim = "GirlStillS";
                Global.isLabGunInContactWithPlayer = false;
                Global.isMainEvent = false;
                Global.TotalNumberOfDarkOnes = 90;
                Global.isRedLightOn = false;
                // The title scene is removed before StartingArea is added, so the new area
                // replaces it instead of stacking above it.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new StartingArea());
            }
        }
    }
}
