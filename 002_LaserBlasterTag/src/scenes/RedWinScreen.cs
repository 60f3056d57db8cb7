/*
 * Shows the winning image at 2x zoom on a 720x480 surface. Pressing Enter replaces this scene with
 * a TitleScreen and restores the shared Global player and base values to their starting numbers.
 */
using Otter;

namespace LaserBlasterTag.scenes
{
    class RedWinScreen : Scene
    {
        public Image titleImage = new Image("assets/gfx/screens/youWin.png");
        public RedWinScreen() : base(0, 0)
        {
            Global.GAME.LockAspectRatio = false;
            Global.GAME.UpdateSurfaceSize(720, 480);
            Global.GAME.CameraZoom = 2;
            AddGraphic(titleImage);
        }
        
        public override void Update()
        {
            base.Update();
            // "Enter" must match the button name registered in Program.
            if (Global.PlayerSession.Controller.Button("Enter").Pressed)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new TitleScreen());
                Global.PlayerX = 0;
                Global.PlayerY = 0;
                Global.PlayerSpeed = new Speed(500);
                Global.PlayerHealth = 20;
                Global.PlayerCurrentAnim = "";
                Global.BlueBaseHealth = 5;
                Global.RedBaseHealth = 5;
            }
        }
    }
}
