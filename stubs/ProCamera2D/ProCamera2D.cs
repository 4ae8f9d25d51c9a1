// Stand-in for ProCamera2D: not the real library. The camera follows nothing here; Move keeps it inside the numeric boundaries.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        private static ProCamera2D instance;

        public static ProCamera2D Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType<ProCamera2D>();
                return instance;
            }
        }

        /// <summary>
        /// Move here only clamps x to the right boundary; the library's Move also moves the camera
        /// toward its targets.
        /// </summary>
        public void Move(float deltaTime)
        {
            ProCamera2DNumericBoundaries boundaries = GetComponent<ProCamera2DNumericBoundaries>();
            if (boundaries == null || !boundaries.UseRightBoundary)
                return;
            Vector3 position = transform.position;
            position.x = Mathf.Min(position.x, boundaries.RightBoundary);
            transform.position = position;
        }
    }

    public class ProCamera2DNumericBoundaries : MonoBehaviour
    {
        public bool UseRightBoundary = true;
        public float RightBoundary;
    }
}
