// Stand-in for the outside minimap asset: the component on a point that stands for its marker on
// the minimap. DestroyItem takes the marker off; a second call does no harm.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        enabled = false;
    }
}
