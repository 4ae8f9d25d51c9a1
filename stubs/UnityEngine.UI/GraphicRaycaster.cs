// Stand-in for Unity UI's GraphicRaycaster (no pointer input to raycast): not the real library.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : UIBehaviour
    {
    }
}
