// Stand-in for the minimap asset's item component: CreateIcon puts a plain icon object, named after
// the item, under the minimap's "Mask Icons" holder when the level has one.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public void CreateIcon()
	{
		GameObject holder = GameObject.Find("Mask Icons");
		if (holder != null)
			new GameObject(name + " Icon").transform.SetParent(holder.transform, false);
	}
}
