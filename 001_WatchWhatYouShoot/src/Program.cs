/*
 * Entry point: it creates the Otter game, registers a single "Player" session, binds named
 * controller buttons to keys and mouse buttons, then starts at the title screen. Global.GAME and
 * Global.PlayerSession are set here before any scene is built, because scenes read both.
 */
using Otter;

using WatchWhatYouShoot.Scenes;
using WatchWhatYouShoot.Entities;
using WatchWhatYouShoot.Utility;

namespace WatchWhatYouShoot
{
    class Program
    {
        static void Main(string[] args)
        {
            // Internal resolution is 720x480 at a target of 60 frames per second, not fullscreen.
            Global.GAME = new Game("WatchWhatYouShoot!", 720, 480, 60, false);
            Global.GAME.MouseVisible = true;
            // The 1440x960 window is exactly twice 720x480, so each game pixel is drawn as a 2x2
            // block.
            Global.GAME.SetWindow(1440, 960, false);

            //A player session
            Session session = Global.PlayerSession = Global.GAME.AddSession("Player");
            // Other code looks buttons up by these string names, for example LoseScreen checks
            // "Start", so renaming one here means changing every lookup.
            session.Controller.AddButton("Start");
            session.Controller.Button("Start").AddKey(Key.Return);
            session.Controller.AddButton("W");
            session.Controller.Button("W").AddKey(Key.W);
            session.Controller.AddButton("A");
            session.Controller.Button("A").AddKey(Key.A);
            session.Controller.AddButton("S");
            session.Controller.Button("S").AddKey(Key.S);
            session.Controller.AddButton("D");
            session.Controller.Button("D").AddKey(Key.D);
            session.Controller.AddButton("M");
            session.Controller.Button("M").AddKey(Key.M);
            session.Controller.AddButton("Up");
            session.Controller.Button("Up").AddKey(Key.Up);
            session.Controller.AddButton("Down");
            session.Controller.Button("Down").AddKey(Key.Down);
            session.Controller.AddButton("Right");
            session.Controller.Button("Right").AddKey(Key.Right);
            session.Controller.AddButton("Left");
            session.Controller.Button("Left").AddKey(Key.Left);
            session.Controller.AddButton("R");
            session.Controller.Button("R").AddKey(Key.R);
            session.Controller.AddButton("Space");
            session.Controller.Button("Space").AddKey(Key.Space);
            session.Controller.AddButton("LeftMouseClick");
            session.Controller.Button("LeftMouseClick").AddMouseButton(MouseButton.Left);
            session.Controller.AddButton("RightMouseClick");
            session.Controller.Button("RightMouseClick").AddMouseButton(MouseButton.Right);
            
            // FirstScene must be set before Start, which begins the game loop.
            Global.GAME.FirstScene = new TitleScreen();

            Global.GAME.Start();
        }
    }
}
