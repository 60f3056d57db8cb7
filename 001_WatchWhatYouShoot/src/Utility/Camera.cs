using System;
using Otter;

namespace WatchWhatYouShoot.Utility
{
    /// <summary>
    /// Moves the scene camera either by snapping to the player or by scrolling at the player's
    /// speed, keeping the view within the map.
    /// </summary>
    class Camera : Entity
    {
        float _cameraOffset;
        float _cameraSpeed;
        float newCameraX;
        float newCameraY;

        public Camera(float cameraOffset, float cameraSpeed) : base(0f,0f)
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }

        public void adjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {
            // Centres first, then the clamped values below overwrite CameraX and CameraY.
            Scene.CenterCamera(playerX, playerY);

            // Top-left corner that would centre the player, e.g. player at 900 with a 640-wide
            // view gives 580.
            newCameraX = playerX - Global.GAME.Width/2;
            newCameraY = playerY - Global.GAME.Height/2;

            if (  newCameraX < 0) {
                newCameraX = 0;
            }
            if (  newCameraY < 0 ){
                newCameraY = 0;
            }
            // Clamps to the right and bottom edges; on a map smaller than the view this gives a
            // negative value, which is raised back to 0 below.
            if ( newCameraX > mapWidth - Global.GAME.Width ){
                newCameraX = mapWidth - Global.GAME.Width;
            }
            if ( newCameraY > mapHeight - Global.GAME.Height ){
                newCameraY = mapHeight - Global.GAME.Height;
            }

            
            // A map smaller than the view keeps its left or top edge at the view's.
            Scene.CameraX = Math.Max(0, newCameraX);
            Scene.CameraY = Math.Max(0, newCameraY);
            
        }

        public void followPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed) {
            // Scroll step always matches the player's speed so the player cannot outrun the
            // camera.
            if ( _cameraSpeed != playerSpeed ) {
                _cameraSpeed = playerSpeed;
            }

            // Adjust to Left or Right - hitting enough to the left/right (apprx 1/5 of screen)...
            // Left...
            if ( playerX - Scene.CameraX < 320 + _cameraOffset - _cameraSpeed ) {
                // Scrolls only while the view is not already at the left edge; a step can still
                // pass below 0 by up to one speed.
                if ( Scene.CameraX > 0 ) {
                    Scene.CameraX -= _cameraSpeed;
                }
            } else {
                // Right...
                if ( (Scene.CameraX + Global.GAME.Width) - playerX < 200 + _cameraOffset - _cameraSpeed ) {
                    // Stops scrolling once the right edge of the view reaches the map width.
                    if ( (Scene.CameraX + Global.GAME.Width) < mapWidth ) {
                        Scene.CameraX += _cameraSpeed;
                    }
                }
            }

            // Adust to UP or DOWN - hitting enough to the up/down (apprx 1/5 of screen)...
            // Up...
            if ( (playerY - 180) - Scene.CameraY < 10 + _cameraOffset - _cameraSpeed ) {
                if ( Scene.CameraY > 0 ) {
                    Scene.CameraY -= _cameraSpeed;
                }
            } else {
                // Down...
                if ( (Scene.CameraY + Global.GAME.Height) - playerY < 90 + _cameraOffset - _cameraSpeed ) {
                    // Stops scrolling once the bottom of the view reaches the map height.
                    if ( (Scene.CameraY + Global.GAME.Height) < mapHeight ) {
                        Scene.CameraY += _cameraSpeed;
                    }
                }
            }
        }
    }
}
