/*
 * Builds the playing field and handles its top-level keys. The constructor sets up the camera and
 * loads a Tiled map into four tilemaps. Every non-empty tile on the layer named "Layer 1" is
 * marked solid in a grid collider. The player, both bases and 100 members per team are then added.
 * Update toggles sound with M, and on Q swaps back to a TitleScreen and resets the shared Global
 * starting values.
 */
using System;
using Otter;

using TiledSharp;
using LaserBlasterTag.utility;
using LaserBlasterTag.entities.teams;

namespace LaserBlasterTag.scenes
{
    public class OneRoom : Scene
    {
        /// <summary>
        /// Pixel size used for the tilemaps and the grid. With 16-pixel cells this is 100 by 100
        /// cells.
        /// </summary>
        public const int _width = 1600;
        public const int _height = 1600;

        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/OneRoom.tmx");
        
        //Map Colliders
        public GridCollider grid = null;
        
        //Map Layers
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/Tiles.png", _width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        
        /// <summary>
        /// Copied from SoundManager.isSoundEnabled at construction. The M key flips both together
        /// so they stay in step.
        /// </summary>
        private bool _isPlaying = SoundManager.isSoundEnabled;
        public OneRoom() : base(0, 0)
        {
            Global.GAME.LockAspectRatio = false;
            Global.GAME.UpdateSurfaceSize(720, 480);
            Global.GAME.CameraZoom = 6;
            
            //Create the Collider of the Map Borders
            grid = new GridCollider(_width, _height, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            // An entity with no graphic, whose grid collider supplies the SOLID walls.
            Entity Solid = new Entity(0, 0, null, grid);
            Add(Solid);
            
            //Set Layer Names
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            //Take out awesome maps
            for (int i = 0; i < tmxMap.Layers.Count; i++)
            {
                // Each map layer is routed by name, and any name other than Layer 1 to 3 goes to
                // layerFour. Depth is Count - i, so with four layers index 0 gets 4 and index 3
                // gets 1.
                TmxLayer CurrentLayer = tmxMap.Layers[i];
                if (CurrentLayer.Name == "Layer 1")
                    layerOne.AddLayer(CurrentLayer.Name, tmxMap.Layers.Count - i);
                else if (CurrentLayer.Name == "Layer 2")
                    layerTwo.AddLayer(CurrentLayer.Name, tmxMap.Layers.Count - i);
                else if (CurrentLayer.Name == "Layer 3")
                    layerThree.AddLayer(CurrentLayer.Name, tmxMap.Layers.Count - i);
                else
                    layerFour.AddLayer(CurrentLayer.Name, tmxMap.Layers.Count - i);
                
                for (int x = 0; x < tmxMap.Width; x ++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Tiles are stored row-major. On a 100-wide map, x=3 and y=2 give index
                        // 203.
                        int pos = y * tmxMap.Width + x;
                        
                        if (CurrentLayer.Name == "Layer 1")
                        {
                            // Gid 0 marks an empty cell, and subtracting 1 turns the gid into a
                            // zero-based tileset index.
                            if (CurrentLayer.Tiles[pos].Gid != 0)
                                layerOne.SetTile(x, y, CurrentLayer.Tiles[pos].Gid - 1, CurrentLayer.Name);
                            // Tiles on Layer 1 also serve as walls for anything that collides with
                            // SOLID.
                            if (CurrentLayer.Tiles[pos].Gid != 0)
                                grid.SetTile(x, y, true);
                        }
                        else if (CurrentLayer.Name == "Layer 2")
                        {
                            if (CurrentLayer.Tiles[pos].Gid != 0)
                                layerTwo.SetTile(x, y, CurrentLayer.Tiles[pos].Gid - 1, CurrentLayer.Name);
                        }
                        else if (CurrentLayer.Name == "Layer 3")
                        {
                            if (CurrentLayer.Tiles[pos].Gid != 0)
                                layerThree.SetTile(x, y, CurrentLayer.Tiles[pos].Gid - 1, CurrentLayer.Name);
                        }
                        else
                        {
                            layerFour.SetTile(x, y, CurrentLayer.Tiles[pos].Gid - 1, CurrentLayer.Name);
                        }
                    }
                }
            }
            
            // Graphics are added from layerFour through to layerOne.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);
            
            //Add a player
            Global.player = new entities.Player(1380, 880);
            //Red Base
            Add(new entities.teams.RedBase(1320, 860));
            //Blue Base
            Add(new entities.teams.BlueBase(64, 32));
            
            // Global.player is assigned before being added, so it is reachable through Global as
            // soon as the scene holds it.
            Add(Global.player);
            
            SoundManager.PlayRequestedSound("_levelStarted");

            //Red Team and Blue Team
            for (int i = 0; i < 100; i++)
            {
                // Each iteration stacks one red member at 1380,880 and one blue member at 8,8.
                // RedTeam's deferred red collision lets the stacked red members spread out.
                Add(new RedTeam(1380, 880));
                Add(new BlueTeam(8, 8));
            }
        }

        public override void Update()
        {
            base.Update();

            // Pressed fires on the frame the key goes down, so holding M flips sound only once.
            if (Global.PlayerSession.Controller.Button("M").Pressed)
            {
                if (_isPlaying)
                {
                    SoundManager.isSoundEnabled = false;
                    _isPlaying = false;
                }
                else
                {
                    SoundManager.isSoundEnabled = true;
                    _isPlaying = true;
                }
            }

            // Replaces this scene with a TitleScreen and resets Global to the same values it
            // starts with.
            if (Global.PlayerSession.Controller.Button("Q").Pressed)
            {
                Console.WriteLine("q pressed!");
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

        public override void Render()
        {
            base.Render();
        }
    }
}
