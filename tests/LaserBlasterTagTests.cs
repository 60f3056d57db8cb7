/*
 * Runs the laser tag game with no window, using the stub Otter game. Start opens a match from
 * input lines and Frames feeds it more lines. The returned text is checked against what the game
 * prints, such as the name of each scene as it becomes current. Input lines follow the stub Game's
 * format, so "10 A" holds A for ten frames and "" runs one frame with nothing held. Because
 * Scene.Add and removals only take effect at the end of a frame, several tests run an extra empty
 * frame before checking. The tests set the shared static state in Global, SoundManager and the
 * scene directly, then check how the game resets it.
 */
using System.Linq;
using LaserBlasterTag;
using LaserBlasterTag.entities;
using LaserBlasterTag.entities.lasers;
using LaserBlasterTag.entities.teams;
using LaserBlasterTag.scenes;
using LaserBlasterTag.ui;
using LaserBlasterTag.utility;
using Xunit;

namespace Tests
{
    public class LaserBlasterTagTests
    {
        private static string Start(params string[] lines) => Run.Program(typeof(Global).Assembly, "002_LaserBlasterTag", lines);

        /// <summary>
        /// Opens a match, takes the soldiers away and puts the player at (x, y).
        /// </summary>
        private static Player StartAlone(float x, float y)
        {
            Start();
            Run.All<RedTeam>().ForEach(red => red.destroy());
            Run.All<BlueTeam>().ForEach(blue => blue.destroy());
            // The empty frame gives the destroy calls a frame to take effect, so no soldier blocks
            // the player once it is placed.
            Run.Frames("");
            Global.player.X = x;
            Global.player.Y = y;
            return Global.player;
        }

        [Fact]
        public void TheMatchOpensWithItsMapBasesPlayerSoldiersAndStartingSound()
        {
            Assert.Equal("OneRoom\n", Start());

            var room = Assert.IsType<OneRoom>(Run.Scene);
            Assert.Equal("Layer 1", room.tmxMap.Layers[3].Name);
            Assert.Single(Run.All<RedBase>());
            Assert.Single(Run.All<BlueBase>());
            Assert.Same(Global.player, Run.All<Player>().Single());
            Assert.Equal((100, 100), (Run.All<RedTeam>().Count, Run.All<BlueTeam>().Count));
            Assert.Contains("_levelStarted19", SoundManager.sounds.Keys);
        }

        [Fact]
        public void ThePlayerWalksTurnsAndFiresWithTheArrowsAndPrintsItsPlace()
        {
            var player = StartAlone(700, 700);

            // Ten frames of A move the player from 700 to 680, which is two pixels a frame.
            Run.Frames("10 A");
            Assert.Equal(680, player.X);

            // Up is held for only one frame, between two empty frames. One red laser comes out and
            // the player faces up, and the place printed below shows Y still at 700.
            Run.Frames("", "Up", "");
            Assert.Single(Run.All<RedLaser>());
            Assert.Equal("standUp", Global.PlayerCurrentAnim);

            Assert.Equal("testing! R was pressed.\nx: 680 y: 700\n", Run.Frames("R"));
        }

        [Fact]
        public void SoldiersWallsAndBasesStopThePlayer()
        {
            // The red soldiers start where the player does.
            Start("3 A");
            Assert.Equal(1380, Global.player.X);

            // The body, 20 in, meets the wall at 16 and then the blue base at 96.
            var player = StartAlone(20, 700);
            Run.Frames("30 A");
            Assert.Equal(-4, player.X);

            player.X = 100;
            player.Y = 20;
            Run.Frames("30 A");
            Assert.Equal(76, player.X);
        }

        [Fact]
        public void SoldiersWanderFireAndComeBackAfterTwoHits()
        {
            // The red soldiers start at 1380, 880 and the blue ones at 8, 8, which are the places
            // these checks compare against after 150 idle frames.
            Start("150");
            Assert.Contains(Run.All<RedTeam>(), red => red.X != 1380 || red.Y != 880);
            Assert.Contains(Run.All<BlueTeam>(), blue => blue.X != 8 || blue.Y != 8);
            Assert.NotEmpty(Run.All<RedLaser>());
            Assert.NotEmpty(Run.All<BlueLaser>());

            var red = Run.All<RedTeam>()[0];
            var blue = Run.All<BlueTeam>()[0];
            red.X = 900;
            red.Y = 300;
            blue.X = 700;
            blue.Y = 300;
            // A laser added before a frame only joins the scene at that frame's end and hits on
            // the next frame. So the first pair of lasers lands during the second pass, and the
            // second pair lands in the extra frame after the loop, giving each soldier two hits.
            for (int i = 0; i < 2; i++)
            {
                Run.Scene.Add(new BlueLaser(924, 326, "", red));
                Run.Scene.Add(new RedLaser(724, 328, "", blue));
                Run.Frames("");
            }
            Run.Frames("");

            // Both hit soldiers have left the scene, yet each side still counts 100, with a
            // newcomer at 1380, 8 for red or 8, 700 for blue.
            Assert.Null(red.Scene);
            Assert.Null(blue.Scene);
            Assert.Equal((100, 100), (Run.All<RedTeam>().Count, Run.All<BlueTeam>().Count));
            Assert.Contains(Run.All<RedTeam>(), soldier => soldier.X == 1380 && soldier.Y == 8);
            Assert.Contains(Run.All<BlueTeam>(), soldier => soldier.X == 8 && soldier.Y == 700);
        }

        [Fact]
        public void FiveRedHitsDestroyTheBlueBaseAndTheWinScreenLeadsToTheTitle()
        {
            StartAlone(200, 20);

            // Each Left is followed by an empty frame, so it counts as a new press. Five shots
            // from 200, 20 take the blue base from 5 to 0, and the final 20 frames let the lasers
            // arrive.
            Run.Frames("Left", "", "Left", "", "Left", "", "Left", "", "Left", "20");
            Assert.Equal(0, Global.BlueBaseHealth);

            Assert.Equal("RedWinScreen\n", Run.Frames("300"));
            // The player's health is changed before Enter, so that the move to the title can be
            // shown to reset both values, the player to 20 and the base to 5.
            Global.PlayerHealth = 3;
            Assert.Equal("TitleScreen\n", Run.Frames("Enter"));
            Assert.Equal((5, 20), (Global.BlueBaseHealth, Global.PlayerHealth));
        }

        [Fact]
        public void BlueLasersCostHealthAndAtNoneTheLoseScreenLeadsToTheTitle()
        {
            var player = StartAlone(700, 700);
            // At 2 health, two hits are enough. Each laser joins on the first of its two frames
            // and on the second it hits, costs one health and is gone.
            Global.PlayerHealth = 2;

            Run.Scene.Add(new BlueLaser(724, 728, "", player));
            Run.Frames("", "");
            Assert.Equal(1, Global.PlayerHealth);
            Assert.Empty(Run.All<BlueLaser>());

            Run.Scene.Add(new BlueLaser(724, 728, "", player));
            // The second laser takes the last point of health, which brings up the lose screen.
            Assert.Equal("RedLoseScreen\n", Run.Frames("", ""));
            Global.BlueBaseHealth = 2;
            Assert.Equal("TitleScreen\n", Run.Frames("Enter"));
            Assert.Equal((20, 5), (Global.PlayerHealth, Global.BlueBaseHealth));
        }

        [Fact]
        public void TheTitleScreenLaysItsFiguresAndGlyphsAndEnterStartsAMatch()
        {
            // Q on the match's first frame prints its note and switches to the title.
            Assert.Equal("OneRoom\nq pressed!\nTitleScreen\n", Start("Q"));
            Assert.Equal((100, 100), (Run.All<BlueTeamTitleScreenJunkies>().Count, Run.All<RedTeamTitleScreenJunkies>().Count));

            // One more frame lets the entities queued by the title join the scene before the
            // glyphs are counted. Those 200 pixels above the bottom spell the prompt.
            Run.Frames("");
            var glyphs = Run.All<Numbers>();
            Assert.Equal(38, glyphs.Count);
            Assert.Equal("Press Enter to Start!", string.Concat(glyphs.Where(glyph => glyph.Y == Global.GAME.Height - 200).Select(glyph => glyph.c)));

            Assert.Equal("OneRoom\n", Run.Frames("Enter"));
        }

        [Fact]
        public void QGoesBackToTheTitleWithTheStateResetAndMTurnsSoundOffAndOn()
        {
            // M toggles sound. The empty frame releases it, so the second M is a new press rather
            // than a key still held.
            Start("M");
            Assert.False(SoundManager.isSoundEnabled);
            Run.Frames("", "M");
            Assert.True(SoundManager.isSoundEnabled);

            Global.PlayerHealth = 3;
            Global.BlueBaseHealth = 1;
            // Q leaves the match and puts player and base health back to 20 and 5, whatever they
            // were.
            Assert.Equal("q pressed!\nTitleScreen\n", Run.Frames("Q"));
            Assert.Equal((20, 5), (Global.PlayerHealth, Global.BlueBaseHealth));

            // On the title, M also prints the new sound setting.
            Assert.Equal("SoundManager.SoundIsEnabled = False\n", Run.Frames("M"));
            Assert.Equal("SoundManager.SoundIsEnabled = True\n", Run.Frames("", "M"));
        }
    }
}
