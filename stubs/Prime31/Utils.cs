// Stand-in for the Prime31 debugging helper: logObject prints the object, a list item by item.
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null) { Debug.Log(obj); return; }
			foreach (object item in items) Debug.Log(item);
		}
	}
}
