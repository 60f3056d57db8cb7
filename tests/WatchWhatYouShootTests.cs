/*
 * Drives the WatchWhatYouShoot game end to end by launching its Program through Run with scripted
 * input lines, then inspecting the current scene, its entities and the game's static fields. Each
 * test begins from the title screen with Start, or from a state where the gun is already held with
 * StartWithGun. It then feeds more lines through Run.Frames and asserts on positions, animations,
 * counters and printed text. Global and Player keep static state across runs, so tests set the
 * fields they depend on directly, and the assembly-wide setting in Run.cs keeps the tests from
 * running at the same time.
 */
using System;
using System.Linq;
using WatchWhatYouShoot;
using WatchWhatYouShoot.Entities;
using WatchWhatYouShoot.Entities.Stuff;
using WatchWhatYouShoot.Scenes;
using WatchWhatYouShoot.UI;
using Xunit;

namespace Tests
{
    public class WatchWhatYouShootTests
    {
        private static string Start(params string[] lines) => Run.Program(typeof(Global).Assembly, "001_WatchWhatYouShoot", lines);

        /// <summary>
        /// Throws InvalidCastException when the entity's graphic is not a string-keyed Spritemap,
        /// so use it only on entities drawn that way.
        /// </summary>
        private static string Anim(Otter.Entity entity) => ((Otter.Spritemap<string>)entity.Graphic).CurrentAnim;

        /// <summary>
        /// Starts a run, waits for the dark ones and walks into the gun, to (180, 1280).
        /// </summary>
        private static Otter.Scene StartWithGun()
        {
            // The gun test below shows that "30 D" alone leaves the gun untouched and that "40 W"
            // after it makes contact, so these lines must stay in this order.
            Start("Return", "1001", "30 D", "40 W");
            return Run.Scene;
        }

        [Fact]
        public void EnterStartsARunOnTheLabMapWithItsGlobalsReset()
        {
            // These fields are dirtied before starting so the asserts prove that a new run resets
            // them, rather than finding them already at their defaults.
            Global.PlayerHealth = 3;
            Global.TotalNumberOfDarkOnes = 7;
            Global.isRedLightOn = true;
            Global.isLabGunInContactWithPlayer = true;
            Player.isDesk = true;
            Player.isBulletReady = false;

            // The whole printed text is compared, so any extra line printed on the way to the
            // starting area fails the test.
            Assert.Equal("TitleScreen\nYou've got to\nClick Enter to Start!\nStartingArea\n", Start("Return"));

            var area = Assert.IsType<StartingArea>(Run.Scene);
            Assert.Equal("Layer 1", area.tmxMap.Layers[3].Name);
            Assert.Same(area, Global.player.Scene);
            Assert.Equal((50, 90), (Global.PlayerHealth, Global.TotalNumberOfDarkOnes));
            Assert.False(Global.isRedLightOn || Global.isLabGunInContactWithPlayer || Player.isDesk);
            Assert.True(Player.isPlayer && Player.isBulletReady);
        }

        [Fact]
        public void ThePlayerWalksTheWallStopsItAndTheCameraAndLayersFollow()
        {
            Start("Return", "100 D");
            var area = (StartingArea)Run.Scene;

            Assert.Equal(390, Global.PlayerX);
            Assert.True(area.CameraX > 0);
            Assert.True(area.layerThree.ScrollX > 0);
            Assert.NotEmpty(Run.All<Dust>());

            Run.Frames("150 A", "");
            // The border wall ends at 16, where the body starts.
            Assert.Equal(0, Global.PlayerX);
            Assert.Equal("standLeft", Global.PlayerCurrentAnim);

            // On a map smaller than the 720 by 480 view, the view keeps to the map's top left.
            Global.cam.adjustToPlayer(640, 400, 300, 200);
            Assert.Equal((0f, 0f), (area.CameraX, area.CameraY));
        }

        [Fact]
        public void AfterAThousandFramesTheLightsTheDarkOnesTheCounterAndTheGunAppear()
        {
            Start("Return", "1000");
            // With no dark ones before the extra frames, the next lines check that all 90 appear
            // together with one counter, one gun and the lights switched on.
            Assert.Empty(Run.All<DarkOne>());

            Run.Frames("2");
            Assert.Equal(90, Run.All<DarkOne>().Count);
            Assert.Single(Run.All<Enemies>());
            Assert.Single(Run.All<LabGun>());
            Assert.All(Run.All<RedLight>(), light => Assert.Equal("on", Anim(light)));
        }

        [Fact]
        public void WalkingIntoTheGunPicksItUpAndItFollowsThePlayersFacing()
        {
            Start("Return", "1001", "30 D");
            Assert.False(Global.isLabGunInContactWithPlayer);

            Run.Frames("40 W");
            Assert.True(Global.isLabGunInContactWithPlayer);

            Run.Frames("10 D", "");
            var gun = Run.All<LabGun>().Single();
            Assert.Equal((Global.PlayerX + 20, Global.PlayerY + 15), (gun.X, gun.Y));
        }

        [Fact]
        public void AClickFiresOneShotTowardTheMouseAndTheNextWaitsUntilItHits()
        {
            // Without the gun, a click fires nothing.
            Start("Return", "MouseLeft");
            Assert.Empty(Run.All<Bullet>());

            var area = StartWithGun();
            // The mouse position is in view coordinates, so the world Y is reduced by CameraY;
            // aiming at X 0 and 30 below the player's Y sends the shot to the left.
            Run.Frames($"MouseLeft @0,{(int)(Global.PlayerY + 30 - area.CameraY)}", "");
            var shot = Run.All<Bullet>().Single();
            float x = shot.X;

            // While the first shot is in flight, a second click adds no bullet and the same one
            // keeps moving left.
            Run.Frames("MouseLeft", "");
            Assert.Same(shot, Run.All<Bullet>().Single());
            Assert.True(shot.X < x);

            // Once the bullet is gone, isBulletReady is back and the next click fires again.
            Run.Frames("100");
            Assert.Empty(Run.All<Bullet>());
            Assert.True(Player.isBulletReady);

            Run.Frames("MouseLeft");
            Assert.Single(Run.All<Bullet>());
        }

        [Theory]
        [InlineData(typeof(Desk))]
        [InlineData(typeof(Computer))]
        [InlineData(typeof(RedLight))]
        [InlineData(typeof(TestChamber))]
        public void AShotTurnsThePlayerIntoTheThingItHits(Type thing)
        {
            Start("Return");
            // Setting the contact flag gives the gun without walking to it, and the player is
            // moved onto the target's row at Y 1300.
            Global.isLabGunInContactWithPlayer = true;
            Global.player.Y = 1300;
            // Each tested type needs a constructor taking two floats, or CreateInstance throws
            // MissingMethodException.
            Run.Scene.Add((Otter.Entity)Activator.CreateInstance(thing, 200f, 1300f));

            // Only Y is shifted by the camera to aim at world Y 1330; X 400 is used as given.
            Run.Frames($"MouseLeft @400,{1330 - (int)Run.Scene.CameraY}", "30");

            // The flags are compared, in this fixed order, with a sequence that is true only at
            // the tested type, so exactly that one look may be on.
            var looks = new[] { Player.isDesk, Player.isComputer, Player.isRedLight, Player.isTestChamber };
            var expected = new[] { typeof(Desk), typeof(Computer), typeof(RedLight), typeof(TestChamber) }.Select(type => type == thing);
            Assert.Equal(expected, looks);
            Assert.False(Player.isPlayer || Player.isSpriteMapChanged);
        }

        [Fact]
        public void AShotKillsADarkOneTheCounterDropsAndTheDeathShowsAndThePlayerLooksItself()
        {
            var area = StartWithGun();
            // The player starts disguised as a desk so the test can see the kill restore the
            // player's own look.
            Player.isDesk = true;
            Player.isPlayer = false;
            // Placed where the shot, 4 px a frame, passes within the 3 px a dark one looks around it.
            var darkOne = Run.All<DarkOne>().First();
            darkOne.X = 258;
            darkOne.Y = 1290;

            Run.Frames($"MouseLeft @{283 - (int)area.CameraX},{1327 - (int)area.CameraY}", "20");

            Assert.Null(darkOne.Scene);
            // Killing one of the 90 leaves 89, and the counter's animation becomes "1".
            Assert.Equal(89, Global.TotalNumberOfDarkOnes);
            Assert.Equal("1", Anim(Run.All<Enemies>().Single()));
            Assert.Single(Run.All<WhenDarkOnesDie>());
            Assert.True(Player.isPlayer);
        }

        [Fact]
        public void ADarkOnesShotCostsThePlayerAHeart()
        {
            Start("Return");
            Run.Scene.Add(new DarkOne(90, 1300));

            Run.Frames("200");

            // One hit takes health from 50 to 49 and switches the hearts animation to "1".
            Assert.Equal(49, Global.PlayerHealth);
            Assert.Equal("1", Anim(Run.All<Hearts>().Single()));
        }

        [Fact]
        public void AtNoHealthTheLoseScreenCountsTheKillsAndEnterGoesToTheTitle()
        {
            Start("Return");
            // With 90 at the start and 85 left, the lose screen reports 90 - 85 = 5 kills.
            Global.TotalNumberOfDarkOnes = 85;
            Global.PlayerHealth = 0;

            // A single frame fed an empty line is enough for zero health to switch to the lose
            // screen.
            Assert.Equal("LoseScreen\nYou Got 5\nOf Them!\n", Run.Frames(""));
            Assert.StartsWith("TitleScreen\n", Run.Frames("Return"));
        }

        [Fact]
        public void WithNoDarkOneLeftTheWinScreenShowsTheHealthAndEnterGoesToTheTitle()
        {
            Start("Return");
            Global.PlayerHealth = 42;
            // With none left, the win screen prints the health exactly as set, here 42.
            Global.TotalNumberOfDarkOnes = 0;

            Assert.Equal("WinScreen\nYou had this much health left: 42\nheee!\n", Run.Frames(""));
            Assert.StartsWith("TitleScreen\n", Run.Frames("Return"));
        }
    }
}
