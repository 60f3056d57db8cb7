/*
 * Shows the win image and the player's remaining health, then returns to TitleScreen on the Start
 * button. TitleScreen resets the shared values for the next run.
 */
using Otter;

using WatchWhatYouShoot.Entities;

namespace WatchWhatYouShoot.Scenes
{
    class WinScreen : Scene
    {
        public Image titleImage = new Image("assets/gfx/menus/WinImage.png");
        /// <summary>
        /// The health figure is read once, when this scene object is created. Later changes to
        /// Global.PlayerHealth do not change the displayed text.
        /// </summary>
        public Text enterText = new Text("You had this much health left: "+Global.PlayerHealth, 30);
        public Text enterText2 = new Text("heee!", 30);

        public WinScreen() : base(0, 0)
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            enterText.OutlineColor = new Color("fff111");
            enterText.OutlineThickness = 12;
            enterText.CenterOrigin();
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
                // Swaps this scene for a fresh TitleScreen rather than keeping both.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TitleScreen());
            }
        }

    }
}
