/*
 * Entry point that creates the Game window and registers one Player session. The session's
 * controller maps named buttons to keys and mouse buttons, and the game then starts with OneRoom
 * as its first scene. Scenes and entities read these buttons by name through Global.PlayerSession,
 * so any name they query must be registered here.
 */
using LaserBlasterTag.scenes;
using LaserBlasterTag.utility;

using Otter;

namespace LaserBlasterTag
{
    class Program
    {
        static void Main(string[] args)
        {
            // Global.GAME must be assigned before OneRoom is constructed below, because that
            // constructor reads and changes it.
            Global.GAME = new Game("LaserBlasterTag", 1440, 960, 60, false);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(1440, 960, false, false);
            Session playerSession = Global.PlayerSession = Global.GAME.AddSession("Player");
            // Each button is named after its key, and that name is the lookup string: OneRoom
            // reads "M" and "Q", and the end screens read "Enter".
            playerSession.Controller.AddButton("Enter");
            playerSession.Controller.Button("Enter").AddKey(Key.Enter);
            playerSession.Controller.AddButton("W");
            playerSession.Controller.Button("W").AddKey(Key.W);
            playerSession.Controller.AddButton("A");
            playerSession.Controller.Button("A").AddKey(Key.A);
            playerSession.Controller.AddButton("S");
            playerSession.Controller.Button("S").AddKey(Key.S);
            playerSession.Controller.AddButton("D");
            playerSession.Controller.Button("D").AddKey(Key.D);
            playerSession.Controller.AddButton("M");
            playerSession.Controller.Button("M").AddKey(Key.M);
            playerSession.Controller.AddButton("Up");
            playerSession.Controller.Button("Up").AddKey(Key.Up);
            playerSession.Controller.AddButton("Down");
            playerSession.Controller.Button("Down").AddKey(Key.Down);
            playerSession.Controller.AddButton("Right");
            playerSession.Controller.Button("Right").AddKey(Key.Right);
            playerSession.Controller.AddButton("Left");
            playerSession.Controller.Button("Left").AddKey(Key.Left);
            playerSession.Controller.AddButton("R");
            playerSession.Controller.Button("R").AddKey(Key.R);
            playerSession.Controller.AddButton("E");
            playerSession.Controller.Button("E").AddKey(Key.E);
            playerSession.Controller.AddButton("Q");
            playerSession.Controller.Button("Q").AddKey(Key.Q);
            playerSession.Controller.AddButton("Space");
            playerSession.Controller.Button("Space").AddKey(Key.Space);
            // Mouse buttons are bound the same way, under their own names.
            playerSession.Controller.AddButton("LeftMouseClick");
            playerSession.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            playerSession.Controller.AddButton("RightMouseClick");
            playerSession.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);

            // The instance is not stored. It is created before OneRoom, whose constructor calls
            // SoundManager.PlayRequestedSound.
            new SoundManager();
            
            //Set the first game scene
            Global.GAME.FirstScene = new OneRoom();
            Global.GAME.Start();
        }
    }
}
