// Stand-in for spine-unity's SkeletonExtensions: not the real library.
using UnityEngine;

namespace Spine.Unity
{
    public static class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color)
        {
            skeleton.R = color.r;
            skeleton.G = color.g;
            skeleton.B = color.b;
            skeleton.A = color.a;
        }

        // The bone's skeleton-space offset, scaled and rotated by the transform, from the transform's position.
        public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform)
        {
            Vector3 scale = spineGameObjectTransform.localScale;
            Vector3 local = new Vector3(bone.WorldX * scale.x, bone.WorldY * scale.y, 0f);
            return spineGameObjectTransform.position + spineGameObjectTransform.rotation * local;
        }

        public static Quaternion GetQuaternion(this Bone bone)
        {
            return Quaternion.Euler(0f, 0f, bone.WorldRotationX);
        }
    }
}
