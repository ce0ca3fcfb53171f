// Stand-in for the minimap kit's item: with no minimap drawn here, DestroyItem marks the item removed.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool inmediate) => enabled = false;
}
