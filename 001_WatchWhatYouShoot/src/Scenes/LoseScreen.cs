/*
 * Shows the lose image and how many dark ones the player got, then returns to the title screen
 * when the Start button (Return) is pressed.
 */
using Otter;
using WatchWhatYouShoot.Entities;
using WatchWhatYouShoot.Utility;

namespace WatchWhatYouShoot.Scenes
{
    class LoseScreen : Scene
    {
        public Image titleImage = new Image("assets/gfx/menus/LoseImage.png");
        /// <summary>
        /// Field initializers run when the scene is constructed, so the count is fixed at that
        /// moment: with 72 left, the text reads "You Got 18".
        /// </summary>
        public Text enterText = new Text("You Got "+(90-Global.TotalNumberOfDarkOnes), 30);
        public Text enterText2 = new Text("Of Them!", 30);

        public LoseScreen() : base()
        {
            titleImage.ScaleY = 0.8f;
            AddGraphic(titleImage);

            enterText.OutlineColor = new Color("fff111");
            enterText.OutlineThickness = 12;
            // Centering the origin makes X = HalfWidth (360 for a 720-wide game) centre the text
            // horizontally.
            enterText.CenterOrigin();
            enterText.X = Global.GAME.HalfWidth;
            enterText.Y = 230;

            enterText2.OutlineColor = new Color("fff111");
            enterText2.OutlineThickness = 12;
            enterText2.CenterOrigin();
            enterText2.X = Global.GAME.HalfWidth;
            enterText2.Y = 280;

            AddGraphic(enterText);
            AddGraphic(enterText2);
        }
        public override void Update()
        {
            base.Update();

            if (Global.PlayerSession.Controller.Button("Start").Pressed)
            {
                // The lose screen is removed first, so it does not stay beneath the new title
                // screen.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TitleScreen());
            }
        }
    }
}
