/*
 * Draws a counter strip that tracks Global.TotalNumberOfDarkOnes, which TitleScreen sets to 90 at
 * the start of a run. The constructor cuts DarkCount.png into cells, registers one single-frame
 * animation per cell through addSprites, and starts on cell 0. Each Update pins the entity at a
 * fixed offset from the camera, then plays the cell named 90 minus the current count. The
 * displayed cell therefore moves forward by one each time the count drops by one.
 */
using Otter;

namespace WatchWhatYouShoot.UI
{
    /// <summary>
    /// As an Entity it receives Update calls from its scene. That is where it follows the camera
    /// and polls the global count; this class only reads the count and never writes it.
    /// </summary>
    class Enemies : Entity
    {
        /// <summary>
        /// Holds one animation per counter value, keyed by the cell index as a string; key "5", for
        /// example, shows frame 5.
        /// </summary>
        Spritemap<string> sprite;
        /// <summary>
        /// x and y only set the position until the first Update, which overwrites both from the
        /// camera.
        /// </summary>
        public Enemies(float x, float y) : base()
        {
            X = x;
            Y = y;
            // Each frame is a 720 by 8 pixel cell of the sheet, and the frame numbers used in
            // addSprites index these cells.
            sprite = new Spritemap<string>("assets/gfx/ui/DarkCount.png", 720, 8);
            // Must run after the Spritemap is built and before the first Play, because Play looks
            // up an animation by a key added there.
            addSprites();
            // Starts on cell 0, the same cell Update picks for a full count of 90, so the first
            // frame and later frames agree.
            sprite.Play("0");
            // Assigning the spritemap as the entity's Graphic is what the scene renders for this
            // entity.
            Graphic = sprite;
        }

        /// <summary>
        /// Runs every frame. Because the count is polled here, the strip reflects changes made
        /// anywhere else without being notified.
        /// </summary>
        public override void Update() {
            // Position is recomputed from the camera each frame, so the strip keeps the same place
            // on screen while the view scrolls. It sits 470 pixels down from the camera's Y.
            X = Scene.CameraX;
            Y = Scene.CameraY + 470;
            base.Update();
            // The chain below tests the count for equality against each value from 90 down to 0
            // and plays the animation named 90 minus that value; at most one branch can match in a
            // frame. For example, a count of 85 plays "5", 61 plays "29" and 0 plays "90". A count
            // above 90 or below 0 matches nothing, so the animation played last stays on screen.
            if (Global.TotalNumberOfDarkOnes == 90)
            {
                sprite.Play("0");
            }
            // One less than full: a count of 89 plays "1", the second cell.
            if (Global.TotalNumberOfDarkOnes == 89)
            {
                sprite.Play("1");
            }
            if (Global.TotalNumberOfDarkOnes == 88)
            {
                sprite.Play("2");
            }
            if (Global.TotalNumberOfDarkOnes == 87)
            {
                sprite.Play("3");
            }
            if (Global.TotalNumberOfDarkOnes == 86)
            {
                sprite.Play("4");
            }
            if (Global.TotalNumberOfDarkOnes == 85)
            {
                sprite.Play("5");
            }
            if (Global.TotalNumberOfDarkOnes == 84)
            {
                sprite.Play("6");
            }
            if (Global.TotalNumberOfDarkOnes == 83)
            {
                sprite.Play("7");
            }
            if (Global.TotalNumberOfDarkOnes == 82)
            {
                sprite.Play("8");
            }
            if (Global.TotalNumberOfDarkOnes == 81)
            {
                sprite.Play("9");
            }

            // Counts 80 to 71 map to cells 10 to 19; for example, 75 plays "15".
            if (Global.TotalNumberOfDarkOnes == 80)
            {
                sprite.Play("10");
            }
            if (Global.TotalNumberOfDarkOnes == 79)
            {
                sprite.Play("11");
            }
            if (Global.TotalNumberOfDarkOnes == 78)
            {
                sprite.Play("12");
            }
            if (Global.TotalNumberOfDarkOnes == 77)
            {
                sprite.Play("13");
            }
            if (Global.TotalNumberOfDarkOnes == 76)
            {
                sprite.Play("14");
            }
            if (Global.TotalNumberOfDarkOnes == 75)
            {
                sprite.Play("15");
            }
            if (Global.TotalNumberOfDarkOnes == 74)
            {
                sprite.Play("16");
            }
            if (Global.TotalNumberOfDarkOnes == 73)
            {
                sprite.Play("17");
            }
            if (Global.TotalNumberOfDarkOnes == 72)
            {
                sprite.Play("18");
            }
            if (Global.TotalNumberOfDarkOnes == 71)
            {
                sprite.Play("19");
            }

            // Counts 70 to 61 map to cells 20 to 29; for example, 66 plays "24".
            if (Global.TotalNumberOfDarkOnes == 70)
            {
                sprite.Play("20");
            }
            if (Global.TotalNumberOfDarkOnes == 69)
            {
                sprite.Play("21");
            }
            if (Global.TotalNumberOfDarkOnes == 68)
            {
                sprite.Play("22");
            }
            if (Global.TotalNumberOfDarkOnes == 67)
            {
                sprite.Play("23");
            }
            if (Global.TotalNumberOfDarkOnes == 66)
            {
                sprite.Play("24");
            }
            if (Global.TotalNumberOfDarkOnes == 65)
            {
                sprite.Play("25");
            }
            if (Global.TotalNumberOfDarkOnes == 64)
            {
                sprite.Play("26");
            }
            if (Global.TotalNumberOfDarkOnes == 63)
            {
                sprite.Play("27");
            }
            if (Global.TotalNumberOfDarkOnes == 62)
            {
                sprite.Play("28");
            }
            if (Global.TotalNumberOfDarkOnes == 61)
            {
                sprite.Play("29");
            }


            // Counts 60 to 51 map to cells 30 to 39; for example, 55 plays "35".
            if (Global.TotalNumberOfDarkOnes == 60)
            {
                sprite.Play("30");
            }
            if (Global.TotalNumberOfDarkOnes == 59)
            {
                sprite.Play("31");
            }
            if (Global.TotalNumberOfDarkOnes == 58)
            {
                sprite.Play("32");
            }
            if (Global.TotalNumberOfDarkOnes == 57)
            {
                sprite.Play("33");
            }
            if (Global.TotalNumberOfDarkOnes == 56)
            {
                sprite.Play("34");
            }
            if (Global.TotalNumberOfDarkOnes == 55)
            {
                sprite.Play("35");
            }
            if (Global.TotalNumberOfDarkOnes == 54)
            {
                sprite.Play("36");
            }
            if (Global.TotalNumberOfDarkOnes == 53)
            {
                sprite.Play("37");
            }
            if (Global.TotalNumberOfDarkOnes == 52)
            {
                sprite.Play("38");
            }
            if (Global.TotalNumberOfDarkOnes == 51)
            {
                sprite.Play("39");
            }


            // Counts 50 to 41 map to cells 40 to 49, so a count of 45 plays "45", where count and
            // cell name coincide.
            if (Global.TotalNumberOfDarkOnes == 50)
            {
                sprite.Play("40");
            }
            if (Global.TotalNumberOfDarkOnes == 49)
            {
                sprite.Play("41");
            }
            if (Global.TotalNumberOfDarkOnes == 48)
            {
                sprite.Play("42");
            }
            if (Global.TotalNumberOfDarkOnes == 47)
            {
                sprite.Play("43");
            }
            if (Global.TotalNumberOfDarkOnes == 46)
            {
                sprite.Play("44");
            }
            if (Global.TotalNumberOfDarkOnes == 45)
            {
                sprite.Play("45");
            }
            if (Global.TotalNumberOfDarkOnes == 44)
            {
                sprite.Play("46");
            }
            if (Global.TotalNumberOfDarkOnes == 43)
            {
                sprite.Play("47");
            }
            if (Global.TotalNumberOfDarkOnes == 42)
            {
                sprite.Play("48");
            }
            if (Global.TotalNumberOfDarkOnes == 41)
            {
                sprite.Play("49");
            }


            // Counts 40 to 31 map to cells 50 to 59; for example, 38 plays "52".
            if (Global.TotalNumberOfDarkOnes == 40)
            {
                sprite.Play("50");
            }
            if (Global.TotalNumberOfDarkOnes == 39)
            {
                sprite.Play("51");
            }
            if (Global.TotalNumberOfDarkOnes == 38)
            {
                sprite.Play("52");
            }
            if (Global.TotalNumberOfDarkOnes == 37)
            {
                sprite.Play("53");
            }
            if (Global.TotalNumberOfDarkOnes == 36)
            {
                sprite.Play("54");
            }
            if (Global.TotalNumberOfDarkOnes == 35)
            {
                sprite.Play("55");
            }
            if (Global.TotalNumberOfDarkOnes == 34)
            {
                sprite.Play("56");
            }
            if (Global.TotalNumberOfDarkOnes == 33)
            {
                sprite.Play("57");
            }
            if (Global.TotalNumberOfDarkOnes == 32)
            {
                sprite.Play("58");
            }
            if (Global.TotalNumberOfDarkOnes == 31)
            {
                sprite.Play("59");
            }


            // Counts 30 to 21 map to cells 60 to 69; for example, 25 plays "65".
            if (Global.TotalNumberOfDarkOnes == 30)
            {
                sprite.Play("60");
            }
            if (Global.TotalNumberOfDarkOnes == 29)
            {
                sprite.Play("61");
            }
            if (Global.TotalNumberOfDarkOnes == 28)
            {
                sprite.Play("62");
            }
            if (Global.TotalNumberOfDarkOnes == 27)
            {
                sprite.Play("63");
            }
            if (Global.TotalNumberOfDarkOnes == 26)
            {
                sprite.Play("64");
            }
            if (Global.TotalNumberOfDarkOnes == 25)
            {
                sprite.Play("65");
            }
            if (Global.TotalNumberOfDarkOnes == 24)
            {
                sprite.Play("66");
            }
            if (Global.TotalNumberOfDarkOnes == 23)
            {
                sprite.Play("67");
            }
            if (Global.TotalNumberOfDarkOnes == 22)
            {
                sprite.Play("68");
            }
            if (Global.TotalNumberOfDarkOnes == 21)
            {
                sprite.Play("69");
            }


            // Counts 20 to 11 map to cells 70 to 79; for example, 12 plays "78".
            if (Global.TotalNumberOfDarkOnes == 20)
            {
                sprite.Play("70");
            }
            if (Global.TotalNumberOfDarkOnes == 19)
            {
                sprite.Play("71");
            }
            if (Global.TotalNumberOfDarkOnes == 18)
            {
                sprite.Play("72");
            }
            if (Global.TotalNumberOfDarkOnes == 17)
            {
                sprite.Play("73");
            }
            if (Global.TotalNumberOfDarkOnes == 16)
            {
                sprite.Play("74");
            }
            if (Global.TotalNumberOfDarkOnes == 15)
            {
                sprite.Play("75");
            }
            if (Global.TotalNumberOfDarkOnes == 14)
            {
                sprite.Play("76");
            }
            if (Global.TotalNumberOfDarkOnes == 13)
            {
                sprite.Play("77");
            }
            if (Global.TotalNumberOfDarkOnes == 12)
            {
                sprite.Play("78");
            }
            if (Global.TotalNumberOfDarkOnes == 11)
            {
                sprite.Play("79");
            }


            // Counts 10 to 1 map to cells 80 to 89; for example, 3 plays "87".
            if (Global.TotalNumberOfDarkOnes == 10)
            {
                sprite.Play("80");
            }
            if (Global.TotalNumberOfDarkOnes == 9)
            {
                sprite.Play("81");
            }
            if (Global.TotalNumberOfDarkOnes == 8)
            {
                sprite.Play("82");
            }
            if (Global.TotalNumberOfDarkOnes == 7)
            {
                sprite.Play("83");
            }
            if (Global.TotalNumberOfDarkOnes == 6)
            {
                sprite.Play("84");
            }
            if (Global.TotalNumberOfDarkOnes == 5)
            {
                sprite.Play("85");
            }
            if (Global.TotalNumberOfDarkOnes == 4)
            {
                sprite.Play("86");
            }
            if (Global.TotalNumberOfDarkOnes == 3)
            {
                sprite.Play("87");
            }
            if (Global.TotalNumberOfDarkOnes == 2)
            {
                sprite.Play("88");
            }
            // A count of 1 plays "89", one cell short of the last one this method selects.
            if (Global.TotalNumberOfDarkOnes == 1)
            {
                sprite.Play("89");
            }

            // A count of exactly 0 plays cell 90. If the count then keeps falling, no branch
            // matches and cell 90 stays shown.
            if (Global.TotalNumberOfDarkOnes == 0)
            {
                sprite.Play("90");
            }
        }

        //Adds Sprites
        public void addSprites()
        {
            // Each key gets a one-element frame array whose index equals the key, so the name of
            // an animation is also the cell it shows. With a single frame, each animation is a
            // still cell rather than a cycle.
            sprite.Add("0", new int[] { 0 });
            sprite.Add("1", new int[] { 1 });
            sprite.Add("2", new int[] { 2 });
            sprite.Add("3", new int[] { 3 });
            sprite.Add("4", new int[] { 4 });
            sprite.Add("5", new int[] { 5 });
            sprite.Add("6", new int[] { 6 });
            sprite.Add("7", new int[] { 7 });
            sprite.Add("8", new int[] { 8 });
            sprite.Add("9", new int[] { 9 });

            // Frames 10 to 19, played for counts 80 down to 71.
            sprite.Add("10", new int[] { 10 });
            sprite.Add("11", new int[] { 11 });
            sprite.Add("12", new int[] { 12 });
            sprite.Add("13", new int[] { 13 });
            sprite.Add("14", new int[] { 14 });
            sprite.Add("15", new int[] { 15 });
            sprite.Add("16", new int[] { 16 });
            sprite.Add("17", new int[] { 17 });
            sprite.Add("18", new int[] { 18 });
            sprite.Add("19", new int[] { 19 });

            // Frames 20 to 29, played for counts 70 down to 61.
            sprite.Add("20", new int[] { 20 });
            sprite.Add("21", new int[] { 21 });
            sprite.Add("22", new int[] { 22 });
            sprite.Add("23", new int[] { 23 });
            sprite.Add("24", new int[] { 24 });
            sprite.Add("25", new int[] { 25 });
            sprite.Add("26", new int[] { 26 });
            sprite.Add("27", new int[] { 27 });
            sprite.Add("28", new int[] { 28 });
            sprite.Add("29", new int[] { 29 });

            // Frames 30 to 39, played for counts 60 down to 51.
            sprite.Add("30", new int[] { 30 });
            sprite.Add("31", new int[] { 31 });
            sprite.Add("32", new int[] { 32 });
            sprite.Add("33", new int[] { 33 });
            sprite.Add("34", new int[] { 34 });
            sprite.Add("35", new int[] { 35 });
            sprite.Add("36", new int[] { 36 });
            sprite.Add("37", new int[] { 37 });
            sprite.Add("38", new int[] { 38 });
            sprite.Add("39", new int[] { 39 });

            // Frames 40 to 49, played for counts 50 down to 41.
            sprite.Add("40", new int[] { 40 });
            sprite.Add("41", new int[] { 41 });
            sprite.Add("42", new int[] { 42 });
            sprite.Add("43", new int[] { 43 });
            sprite.Add("44", new int[] { 44 });
            sprite.Add("45", new int[] { 45 });
            sprite.Add("46", new int[] { 46 });
            sprite.Add("47", new int[] { 47 });
            sprite.Add("48", new int[] { 48 });
            sprite.Add("49", new int[] { 49 });

            // Frames 50 to 59, played for counts 40 down to 31.
            sprite.Add("50", new int[] { 50 });
            sprite.Add("51", new int[] { 51 });
            sprite.Add("52", new int[] { 52 });
            sprite.Add("53", new int[] { 53 });
            sprite.Add("54", new int[] { 54 });
            sprite.Add("55", new int[] { 55 });
            sprite.Add("56", new int[] { 56 });
            sprite.Add("57", new int[] { 57 });
            sprite.Add("58", new int[] { 58 });
            sprite.Add("59", new int[] { 59 });

            // Frames 60 to 69, played for counts 30 down to 21.
            sprite.Add("60", new int[] { 60 });
            sprite.Add("61", new int[] { 61 });
            sprite.Add("62", new int[] { 62 });
            sprite.Add("63", new int[] { 63 });
            sprite.Add("64", new int[] { 64 });
            sprite.Add("65", new int[] { 65 });
            sprite.Add("66", new int[] { 66 });
            sprite.Add("67", new int[] { 67 });
            sprite.Add("68", new int[] { 68 });
            sprite.Add("69", new int[] { 69 });

            // Frames 70 to 79, played for counts 20 down to 11.
            sprite.Add("70", new int[] { 70 });
            sprite.Add("71", new int[] { 71 });
            sprite.Add("72", new int[] { 72 });
            sprite.Add("73", new int[] { 73 });
            sprite.Add("74", new int[] { 74 });
            sprite.Add("75", new int[] { 75 });
            sprite.Add("76", new int[] { 76 });
            sprite.Add("77", new int[] { 77 });
            sprite.Add("78", new int[] { 78 });
            sprite.Add("79", new int[] { 79 });

            // Frames 80 to 89, played for counts 10 down to 1.
            sprite.Add("80", new int[] { 80 });
            sprite.Add("81", new int[] { 81 });
            sprite.Add("82", new int[] { 82 });
            sprite.Add("83", new int[] { 83 });
            sprite.Add("84", new int[] { 84 });
            sprite.Add("85", new int[] { 85 });
            sprite.Add("86", new int[] { 86 });
            sprite.Add("87", new int[] { 87 });
            sprite.Add("88", new int[] { 88 });
            sprite.Add("89", new int[] { 89 });

            // Frame 90 is the one Update plays when the count reaches 0.
            sprite.Add("90", new int[] { 90 });
            sprite.Add("91", new int[] { 91 });
            sprite.Add("92", new int[] { 92 });
            sprite.Add("93", new int[] { 93 });
            sprite.Add("94", new int[] { 94 });
            sprite.Add("95", new int[] { 95 });
            sprite.Add("96", new int[] { 96 });
            sprite.Add("97", new int[] { 97 });
            sprite.Add("98", new int[] { 98 });
            sprite.Add("99", new int[] { 99 });

            // The registered range ends here at key "100", frame 100, giving 101 keys in all
            // counting from "0".
            sprite.Add("100", new int[] { 100 });
        }
    }
}
