// Stand-in for Spine's SkeletonData and BoneData: not the real library.
using System.Collections.Generic;

namespace Spine
{
    public class BoneData
    {
        internal BoneData(string name, float x, float y, float rotation)
        {
            Name = name;
            X = x;
            Y = y;
            Rotation = rotation;
        }

        public string Name { get; private set; }

        public float X { get; private set; }

        public float Y { get; private set; }

        public float Rotation { get; private set; }
    }

    public class SkeletonData
    {
        internal readonly List<Animation> animations = new List<Animation>();
        internal readonly List<BoneData> bones = new List<BoneData>();

        public Animation FindAnimation(string animationName)
        {
            foreach (Animation animation in animations)
            {
                if (animation.Name == animationName) return animation;
            }
            return null;
        }

        public BoneData FindBone(string boneName)
        {
            foreach (BoneData bone in bones)
            {
                if (bone.Name == boneName) return bone;
            }
            return null;
        }
    }
}
