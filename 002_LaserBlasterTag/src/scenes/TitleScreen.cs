/*
 * Builds the title screen. The constructor sizes the game surface, reads a Tiled map into four
 * tile layers and a collision grid, and scatters blue and red title-screen entities near the left
 * and right edges. Update runs each frame and handles input: M toggles the shared SoundManager
 * flag, and Enter replaces this scene with OneRoom. The credit and start-prompt text are added
 * once, on the first Update, as one Numbers entity per character.
 */
using Otter;
using System.Timers;
using System;
using TiledSharp;
using LaserBlasterTag.entities.teams;
using LaserBlasterTag.ui;
using LaserBlasterTag.utility;

namespace LaserBlasterTag.scenes
{
    class TitleScreen : Scene
    {
        // Levels
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/TitleMap.tmx");
        /// <summary>
        /// Width and height in pixels of the tilemaps and the collision grid; the surface size in
        /// the constructor is derived from these.
        /// </summary>
        public const int _width = 1600;
        public const int _height = 1600;
        public GridCollider grid = null;

        // map
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// One-shot flag, cleared on the first Update so the text entities are created only once.
        /// </summary>
        private bool _isTime = true;

        // M to mute sound
        private bool _isPlaying = SoundManager.isSoundEnabled;

        public TitleScreen() : base(0, 0)
        {
            // set the Surface size, 1440x960
            Global.GAME.LockAspectRatio = false;
            Global.GAME.UpdateSurfaceSize(_width - 160, _height - 640);

            // set the Camera zoom to sample the Surface at 1:1
            Global.GAME.CameraZoom = 1f;
            // Collision grid with cells of Global.GRID_WIDTH by Global.GRID_HEIGHT pixels and
            // collision type SOLID; only cells holding a tile on "Layer 1" are set below.
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, new int[] { (int)Global.Type.SOLID });

            // The grid is wrapped in an entity at the origin so that it becomes part of the scene.
            var gridEntity = new Entity(0, 0, null, grid);
            Add(gridEntity);
            // Default layer names are taken in reverse map order: map layer 3 goes to layerOne and
            // map layer 0 goes to layerFour.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;
            for (var t = 0; t < tmxMap.Layers.Count; t++)
            {
                TmxLayer mapLayer = tmxMap.Layers[t];
                if (mapLayer.Name == "Layer 1")
                {
                    // The depth passed is the layer count minus the map index, so with four map
                    // layers index 0 gets 4 and index 3 gets 1.
                    layerOne.AddLayer(mapLayer.Name, (tmxMap.Layers.Count - t));
                }
                else if (mapLayer.Name == "Layer 2")
                {
                    layerTwo.AddLayer(mapLayer.Name, (tmxMap.Layers.Count - t));
                }
                else if (mapLayer.Name == "Layer 3")
                {
                    layerThree.AddLayer(mapLayer.Name, (tmxMap.Layers.Count - t));
                }
                else
                {
                    layerFour.AddLayer(mapLayer.Name, (tmxMap.Layers.Count - t));
                }

                for (var x = 0; x < tmxMap.Width; x++)
                {
                    for (var y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiled stores a layer's tiles row by row, so on a map 50 tiles wide, cell
                        // x 3, y 2 is at index 2 * 50 + 3 = 103.
                        var index = y * tmxMap.Width + x;

                        if (mapLayer.Name == "Layer 1")
                        {
                            // Gid 0 is an empty cell; any other gid is shifted down by one so it
                            // indexes Tiles.png from 0.
                            if (mapLayer.Tiles[index].Gid != 0)  
                                layerOne.SetTile(x, y, mapLayer.Tiles[index].Gid - 1, mapLayer.Name);
                            // Only "Layer 1" fills the collision grid, so its tiles are the solid
                            // ones.
                            if (mapLayer.Tiles[index].Gid != 0)
                                grid.SetTile(x, y, true);
                        }

                        if (mapLayer.Name == "Layer 2")
                        {
                           if (mapLayer.Tiles[index].Gid != 0)
                                layerTwo.SetTile(x, y, mapLayer.Tiles[index].Gid - 1, mapLayer.Name);
                        }


                        if (mapLayer.Name == "Layer 3")
                        {
                            if (mapLayer.Tiles[index].Gid != 0)
                                layerThree.SetTile(x, y, mapLayer.Tiles[index].Gid - 1, mapLayer.Name);
                        }

                        // Any layer not named "Layer 1", "Layer 2" or "Layer 3" is drawn into
                        // layerFour.
                        if (!(mapLayer.Name == "Layer 1" || mapLayer.Name == "Layer 2" || mapLayer.Name == "Layer 3"))
                        {
                               layerFour.SetTile(x, y, mapLayer.Tiles[index].Gid - 1, mapLayer.Name);
                        }




                    }
                }
            }

            // Graphics are added from layerFour to layerOne, the reverse of their naming order.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);
            // Spawns 100 entities per team, 200 in all.
            for (var j = 0; j < 100; j++)
            { 
               // Blue entities start near the left edge, with x between 8 and 100.
               Add(new BlueTeamTitleScreenJunkies(Rand.Int(8, 100), Rand.Int(16, Global.GAME.Height - 64)));    
               // Red entities start between 150 and 64 pixels left of the right edge.
               Add(new RedTeamTitleScreenJunkies(Rand.Int(Global.GAME.Width - 150, Global.GAME.Width - 64), Rand.Int(8, Global.GAME.Height - 64)));       
            }
        }

        public override void Update()
        {
            base.Update();
            // M flips the static SoundManager.isSoundEnabled flag, which PlayRequestedSound checks
            // before playing; _isPlaying mirrors that flag.
            if (Global.PlayerSession.Controller.Button("M").Pressed)
            {
                if(_isPlaying)
                {
                    SoundManager.isSoundEnabled = false;
                    _isPlaying = false;
                    Console.WriteLine("SoundManager.SoundIsEnabled = False");
                }
                else
                {
                    SoundManager.isSoundEnabled = true;
                    _isPlaying = true;
                    Console.WriteLine("SoundManager.SoundIsEnabled = True");
                }
            }

            if(_isTime)
            {
                _isTime = false;
                var credit = "By Foxglove Works";
                var red = 0.1f;
                var OFFSET = 0;
                // Each character is its own Numbers entity, placed 40 pixels right of the one
                // before, with the first 350 pixels left of centre. The colour moves from cyan
                // toward red by 0.05 per character, starting at 0.1, so the 17th character sits at
                // 0.9.
                for(int i = 0; i < credit.Length; i++)
                {
                    Add(new Numbers(Global.GAME.Width / 2 - 350 + OFFSET, Global.GAME.Height - 100, credit[i].ToString(), Color.Lerp(Color.Cyan, Color.Red, red)));
                    OFFSET = OFFSET + 40;
                    red = red + 0.05f;
                }
                var prompt = "Press Enter to Start!";
                var red2 = 0.2f;
                var OFFSET2 = 0;
                // The prompt row sits 100 pixels above the credit row and starts 100 pixels
                // further left, with its colour blend starting at 0.2.
                for (int i = 0; i < prompt.Length; i++)
                {
                    Add(new Numbers(Global.GAME.Width / 2 - 450 + OFFSET2, Global.GAME.Height - 200, prompt[i].ToString(), Color.Lerp(Color.Cyan, Color.Red, red2)));
                    OFFSET2 = OFFSET2 + 40;
                    red2 = red2 + 0.05f;
                }
            }
            if (Global.PlayerSession.Controller.Button("Enter").Pressed)
            {
                // The title scene is removed first, and OneRoom is added in its place.
                Global.GAME.RemoveScene();
                Global.GAME.AddScene(new OneRoom());
            }
        }

        public override void Render()
        {
            base.Render();

        }
    }
}
