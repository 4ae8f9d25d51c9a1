// Stand-in for spine-unity's SkeletonGhost: not the real library.
using UnityEngine;

namespace Spine.Unity.Modules
{
    // Ghost images are not drawn (no rendering); the switch is kept.
    public class SkeletonGhost : MonoBehaviour
    {
        public bool ghostingEnabled = true;
    }
}
