// Stand-in for spine-unity's SkeletonRenderer (the part SkeletonAnimation and SkeletonGraphic share): not the real library.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public abstract class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public float timeScale = 1;

        [NonSerialized] public Skeleton skeleton;
        [NonSerialized] public Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        // Builds the skeleton and a fresh AnimationState from skeletonDataAsset; without an asset both stay null.
        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite) return;
            skeleton = null;
            state = null;
            if (skeletonDataAsset == null) return;
            SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
            if (data == null) return;
            skeleton = new Skeleton(data);
            state = new Spine.AnimationState(data);
        }

        private void Awake()
        {
            Initialize(false);
        }

        private void Update()
        {
            if (state == null) return;
            state.Update(Time.deltaTime * timeScale);
        }
    }
}
