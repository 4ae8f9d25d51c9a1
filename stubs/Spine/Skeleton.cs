// Stand-in for Spine's Skeleton and Bone: not the real library.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Bone
    {
        internal Bone(BoneData data)
        {
            Data = data;
        }

        public BoneData Data { get; private set; }

        /// <summary>
        /// These values are the bone's fixed setup values, unchanged by animation or parent bones;
        /// in Spine the world values come from the updated world transform.
        /// </summary>
        public float WorldX
        {
            get { return Data.X; }
        }

        public float WorldY
        {
            get { return Data.Y; }
        }

        public float WorldRotationX
        {
            get { return Data.Rotation; }
        }
    }

    public class Skeleton
    {
        private readonly List<Bone> bones = new List<Bone>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (BoneData boneData in data.bones)
            {
                bones.Add(new Bone(boneData));
            }
        }

        public SkeletonData Data { get; private set; }

        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;

        public Bone FindBone(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            foreach (Bone bone in bones)
            {
                if (bone.Data.Name == boneName) return bone;
            }
            return null;
        }
    }
}
