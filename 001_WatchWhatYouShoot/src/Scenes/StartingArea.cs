/*
 * Builds and runs the lab level. The constructor reads a Tiled map into four tilemaps and one
 * solid grid collider, then places the player, camera, props, lights, test chambers and hearts
 * display. Each Update then moves the camera with the player, shifts the scroll of the two back
 * tilemaps while movement keys are held, and counts down a frame timer. When the timer runs out,
 * the scene spawns the dark ones, an Enemies entity and a LabGun, and does so only once. It
 * switches to the lose or win screen based on shared values in Global. The Global camera and
 * player are created here and read again in Begin and Update.
 */
using System;
using Otter;
using TiledSharp;
using WatchWhatYouShoot.Entities;
using WatchWhatYouShoot.UI;
using WatchWhatYouShoot.Entities.Stuff;
using WatchWhatYouShoot.Utility;

namespace WatchWhatYouShoot.Scenes
{
    class StartingArea : Scene
    {
        /// <summary>
        /// Covers the whole map with cells of Global.GRID_WIDTH by Global.GRID_HEIGHT, tagged
        /// SOLID. The constructor marks a cell solid for each non-empty tile of "Layer 1".
        /// </summary>
        public GridCollider grid;
        /// <summary>
        /// The path is relative to the process working directory, and the map is loaded as soon as
        /// the scene object is created.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/Map/Lab.tmx");
        /// <summary>
        /// All four tilemaps share one tileset and the full 4800 by 3200 size. Each receives the
        /// tiles of one map layer in the constructor loop.
        /// </summary>
        public Tilemap layerOne = new Tilemap("assets/gfx/Map/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/Map/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/Map/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/Map/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// These are constants, so the field initializers above can use them even though they are
        /// declared later.
        /// </summary>
        public const int _width = 4800;
        public const int _height = 3200;
        
        /// <summary>
        /// Set again on every moveLayers call. Both calls in one Update see the same keys, so the
        /// two values only carry state within that call.
        /// </summary>
        Boolean _hMove;
        Boolean _vMove;
        private Boolean _isPlaying = true;
        
        public Sound levelStarted = new Sound("assets/sfx/LevelIntro.ogg", false);
        Sound _darkOneAppears = new Sound("assets/sfx/DarkOneAppears.ogg", false);
        /// <summary>
        /// Counted in Update calls, not in seconds. The main event fires on the 1001st Update: the
        /// zero check comes before the decrement, so the frame that brings the timer from 1 to 0
        /// does not trigger it.
        /// </summary>
        int _eventTimer = 1000;
        /// <summary>
        /// Makes sure the dark-one spawn block runs only once, even though Global.isMainEvent is
        /// set true again on every frame once the timer is zero.
        /// </summary>
        Boolean isOne = true;

        public StartingArea() : base()
        {
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            // A graphic-less entity at the origin that exists only to carry the grid collider into
            // the scene.
            Add(new Entity(0, 0, null, grid));
            
            // These lookups index Layers[0] to Layers[3] directly, so the map must contain at
            // least four layers or the constructor throws.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;
                    
            // Each map layer is routed by its name. Any name other than "Layer 1", "Layer 2" or
            // "Layer 3" falls into layerFour.
            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                var layer = tmxMap.Layers[i];
                if (layer.Name == "Layer 1")
                {
                    // The second argument is Count minus the layer's position. With four layers,
                    // the first layer in the file gets 4 and the last gets 1.
                    layerOne.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                }
                else if (layer.Name == "Layer 2")
                {
                    layerTwo.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                }
                else if (layer.Name == "Layer 3")
                {
                    layerThree.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                }
                else
                {
                    layerFour.AddLayer(layer.Name, tmxMap.Layers.Count - i);
                }

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // The Tiles list is stored row by row. For example, with a map 10 tiles
                        // wide, x = 3 and y = 2 give index 2 * 10 + 3 = 23.
                        int index = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // If the Gid of layer one equals 0 don't set, that way the background colors frame one would be seen;
                            // however, if the gid of layer one is not zero, set the Tile to what it needs 
                            if (layer.Tiles[index].Gid != 0)
                            {
                                // Tiled stores 0 for an empty cell and numbers tiles from 1 when
                                // there is a single tileset starting at gid 1. Subtracting 1 gives
                                // the zero-based tileset frame.
                                layerOne.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                            }

                            // If the gid of layer wall is NOT 0 then we have added it to map, so put a collider on it
                            if (layer.Tiles[index].Gid != 0)
                            {
                                // Only "Layer 1" makes cells solid. Tiles on the other layers are
                                // drawn but never block movement.
                                grid.SetTile(x, y, true);
                            }
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[index].Gid != 0)
                            {
                                layerTwo.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                            }
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[index].Gid != 0)
                            {
                                layerThree.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                            }
                        }

                        else
                        {
                            layerFour.SetTile(x, y, layer.Tiles[index].Gid - 1, layer.Name);
                        }
                    }
                }
            }

            // Graphics are added from layerFour to layerOne, which is the reverse of their
            // numbering.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);
                       
            // Global.cam must exist before Begin and Update run, because both call it without a
            // null check.
            Global.cam = new Camera(100, 2);

            // The player is stored in Global before it is added, so other code reading
            // Global.player sees the same instance that lives in this scene.
            Global.player = new Player(90, 1400);
            Add(Global.player);
            Add(new GunHere(200, 1250));

           Add(new Desk(1530, 150));
           Add(new Desk(1530, 210));
           Add(new Desk(1530, 320));
           Add(new Desk(1530, 430));

            Add(new Desk(1530, 540));
            Add(new Desk(1530, 650));
            Add(new Desk(1530, 760));
            Add(new Desk(1530, 870));

            //Bottom 
            Add(new Desk(200, 1430));
            Add(new Desk(1384, 1430));
            Add(new Desk(1233, 1430));
            Add(new Desk(1009, 1430));

            Add(new Desk(849, 1430));
            Add(new Desk(338, 1430));
            Add(new Desk(467, 1430));
            Add(new Desk(307, 860));

            Add(new Desk(474, 860));
            Add(new Desk(113, 829));
            Add(new Desk(122, 354));
            Add(new Desk(127, 468));

            Add(new Desk(122, 599));
            Add(new Desk(123, 739));

           Add(new Computer(1540, 140));
           Add(new Computer(1540, 180));
           Add(new Computer(1540, 300));
           Add(new Computer(1540, 410));

           Add(new Computer(1540, 520));
           Add(new Computer(1540, 630));
           Add(new Computer(1540, 740));
           Add(new Computer(1540, 850));

            //Bottom 
            Add(new Computer(250, 1420));
            Add(new Computer(1404, 1420));
            Add(new Computer(1203, 1420));
            Add(new Computer(1029, 1420));

            Add(new Computer(859, 1420));
            Add(new Computer(348, 1420));
            Add(new Computer(487, 1420));
            Add(new Computer(317, 840));

            Add(new Computer(484, 840));
            Add(new Computer(123, 809));
            Add(new Computer(132, 334));
            Add(new Computer(137, 448));

            Add(new Computer(132, 579));
            Add(new Computer(133, 719));
            Add(new Computer(797, 824));
            Add(new Computer(831, 793));

            Add(new Computer(906, 839));
            Add(new Computer(862, 871));
            Add(new Computer(997, 826));
            Add(new Computer(968, 775));

            Add(new Computer(915, 775));
            Add(new Computer(869, 772));

            // Red Lights
            Add(new RedLight(180, 1160));
            Add(new RedLight(254, 1158));
            Add(new RedLight(198, 983));
            Add(new RedLight(249, 983));

            Add(new RedLight(199, 1062));
            Add(new RedLight(244, 1061));
            Add(new RedLight(-6, 949));
            Add(new RedLight(41, 215));
                       
            Add(new RedLight(66, 213));
            Add(new RedLight(98, 109));
            Add(new RedLight(173, 110));
            Add(new RedLight(291, 109));

            Add(new RedLight(373, 211));
            Add(new RedLight(445, 213));
            Add(new RedLight(537, 213));
            Add(new RedLight(31, 19));

            Add(new RedLight(202, 19));
            Add(new RedLight(359, 19));
            Add(new RedLight(529, 19));
            Add(new RedLight(625, 19));
                     
            Add(new RedLight(278, 937));
            Add(new RedLight(838, 950));
            Add(new RedLight(905, 953));
            Add(new RedLight(995, 954));

            Add(new RedLight(1067, 955));
            Add(new RedLight(1310, 954));
            Add(new RedLight(1393, 956));
            Add(new RedLight(1490, 956));
                        
            Add(new RedLight(1149, 767));
            Add(new RedLight(1235, 766));
            Add(new RedLight(1494, 88));
            Add(new RedLight(1355, 92));
                                    
            Add(new RedLight(776, 194));
            Add(new RedLight(180, 940));
            Add(new RedLight(562, 1420));
            Add(new RedLight(785, 1250));
                       
            Add(new RedLight(75, 1520));
            Add(new RedLight(240, 1520));
            Add(new RedLight(452, 1520));
            Add(new RedLight(875, 1520));

            Add(new RedLight(1162, 1520));
            Add(new RedLight(1367, 1520));
            Add(new RedLight(1480, 1520));
            Add(new RedLight(672, 1127));
                                                           
            Add(new RedLight(757, 963));
            Add(new RedLight(591, 957));
            Add(new RedLight(854, 1158));
            Add(new RedLight(954, 1158));

            Add(new RedLight(1054, 1158));
            Add(new RedLight(1154, 1158));
            Add(new RedLight(1254, 1158));
            Add(new RedLight(1254, 1158));

            Add(new RedLight(1254, 1158));

            // Test chambers
            Add(new TestChamber(441, 557));
            Add(new TestChamber(362, 485));
            Add(new TestChamber(500, 384));
            Add(new TestChamber(545, 495));

            Add(new TestChamber(372, 571));
            Add(new TestChamber(137, 190));
            Add(new TestChamber(255, 178));
            Add(new TestChamber(325, 1223));

            Add(new TestChamber(472, 1198));
            Add(new TestChamber(480, 1334));
            Add(new TestChamber(1315, 1212));
            Add(new TestChamber(1386, 1218));

            Add(new TestChamber(1395, 1319));
            Add(new TestChamber(1178, 291));
            Add(new TestChamber(1021, 286));
            Add(new TestChamber(859, 284));

            Add(new TestChamber(870, 420));
            Add(new TestChamber(1028, 414));
            Add(new TestChamber(1198, 418));
            Add(new TestChamber(1203, 569));

            Add(new TestChamber(1042, 576));
            Add(new TestChamber(845, 583));
            Add(new TestChamber(1379, 584));
            Add(new TestChamber(1383, 422));

            Add(new TestChamber(1384, 301));
            Add(new TestChamber(1369, 167));

            // The camera entity is created earlier but added only after the map and props.
            Add(Global.cam);
            // The intro sound plays when the scene is constructed, not when it begins.
            levelStarted.Play();
            Add(new Hearts(0, 0));
        }

        public override void Begin()
        {
            base.Begin();
            // Begin positions the camera once from the player's stored coordinates. Update then
            // keeps following it every frame.
            Global.cam.adjustToPlayer(Global.MW, Global.MH, Global.PlayerX, Global.PlayerY);
        }

        public override void Update()
        {
            base.Update();
            // The follow target is offset by 100 on both axes from Global.PlayerX and
            // Global.PlayerY, and the player's speed is passed along too.
            Global.cam.followPlayer(Global.MW, Global.MH, Global.PlayerX + 100, Global.PlayerY + 100, Global.PlayerSpeed);

            // layerThree gets twice the speed of layerFour, so holding a key shifts its scroll
            // twice as fast: 0.0002 against 0.0001 per frame.
            moveLayers(layerThree, 0.0002f);
            moveLayers(layerFour, 0.0001f);

            // After the timer reaches zero, this sets Global.isMainEvent true on every later
            // frame. The isOne flag below keeps that from respawning anything.
            if (_eventTimer <= 0)
            {
                Global.isMainEvent = true;
            }

            if (_eventTimer > 0)
            {
                _eventTimer--;
            }

            // Pressed fires on the frame the button goes down, so holding M flips _isPlaying only
            // once.
            if (Global.PlayerSession.Controller.Button("M").Pressed)
            {
                if (_isPlaying)
                {
                    _isPlaying = false;
                }
                else
                {
                    _isPlaying = true;
                }
            }

            // Clears Global.isMainEvent in the same frame it was set and turns the red lights on
            // through Global. Code elsewhere reading that flag in between would see it only
            // briefly.
            if (Global.isMainEvent == true && isOne == true)
            {
                isOne = false;
                Global.isMainEvent = false;
                Global.isRedLightOn = true;

                // The spawn count is read from Global.TotalNumberOfDarkOnes when the event fires.
                // The appear sound is started once per dark one, all in the same frame.
                for (int i = 0; i < Global.TotalNumberOfDarkOnes; i++)
                {
                    // Positions are random within 16 to 1584 horizontally and 16 to 1568
                    // vertically, which is only part of the 4800 by 3200 map.
                    Add(new DarkOne(Rand.Int(16, 1584), Rand.Int(16, 1568)));
                    _darkOneAppears.Play();
                }

                Add(new Enemies(0, 400));
                Add(new LabGun(200, 1300));
            }

            // Health is checked before the dark-one count, so if both conditions are true on the
            // same frame, only the lose screen is shown.
            if (Global.PlayerHealth <= 0)
            {
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new LoseScreen());
            }
            else if (Global.TotalNumberOfDarkOnes <= 0)
            {
                // If Global.TotalNumberOfDarkOnes is zero or less from the start, the first Update
                // with positive health already switches to the win screen, before the timed event
                // can spawn anything.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new WinScreen());
            }
        }

        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Changes the scroll of the given tilemap by speed per call while a movement key is held.
        /// The change stops once the player's stored position passes an edge limit.
        /// </summary>
        private void moveLayers(Tilemap map, float speed)
        {
            var con = Global.PlayerSession.Controller;

            // Moving Map Left or Right
            if (con.Button("A").Down || con.Button("Left").Down)
            {
                // Left takes priority: if left and right are both held, only the left branch runs.
                // The same applies to up over down below.
                if (Global.PlayerX <= -16)
                {
                    map.ScrollX -= 0;
                }
                else
                {
                    map.ScrollX -= speed; ;
                }

                _hMove = true;
            }
            else if (con.Button("D").Down || con.Button("Right").Down)
            {
                // The right limit is Global.MW minus 28, which allows for the player's width,
                // compared with -16 on the left.
                if (Global.PlayerX >= Global.MW - 28)
                {
                    map.ScrollX += 0;
                }
                else
                {
                    map.ScrollX += speed;
                }
                
                _hMove = true;
            }
            else
            {
                _hMove = false;
            }

            // Moving Map Up or Down
            if (con.Button("W").Down || con.Button("Up").Down)
            {
                if (Global.PlayerY <= -24)
                {
                    map.ScrollY -= 0;
                }
                else
                {
                    map.ScrollY -= speed;
                }
                
                _vMove = true;
            }
            else if (con.Button("S").Down || con.Button("Down").Down)
            {
                // The bottom limit is Global.MH minus 42, against -24 at the top, so the vertical
                // margins differ from the horizontal ones.
                if (Global.PlayerY >= Global.MH - 42)
                {
                    map.ScrollY += 0;
                }
                else
                {
                    map.ScrollY += speed;
                }

                _vMove = true;
            }
            else
            {
                _vMove = false;
            }

            if (!_hMove && !_vMove)
            {
                map.ScrollX += 0;
                map.ScrollY += 0;
            }
        }
    }
}
