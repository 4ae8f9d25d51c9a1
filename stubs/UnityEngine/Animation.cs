// Stand-in for Unity's Animation: not the real library.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }
}
