// Stand-in for Unity's Camera: not the real library.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float ScreenWidth = 1920;
        private const float ScreenHeight = 1080;

        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                foreach (Camera camera in cameras)
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                // Falls back to the first camera found, whereas Unity returns null when no camera
                // is tagged MainCamera.
                return cameras.Length > 0 ? cameras[0] : null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / ScreenWidth, position.y / ScreenHeight, position.z);
        }
    }
}
