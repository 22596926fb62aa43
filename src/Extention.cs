/*
 * Extension methods that move a GameObject's children, or the objects under it holding a given
 * component type, to another transform, by default its own parent.
 */
using UnityEngine;


public static class extention
{
	public static void detachChildernInParent(this GameObject childObject)
	{
		
		Transform parentTransform = childObject.transform.parent;
		
		childObject.detachChildernInParent(parentTransform);
		
		
		
	}
	
	public static void detachChildernInParent(this GameObject childObject, Transform t1)
	{
		
		// Iterates backwards because each reassignment removes the child from this transform and
		// shrinks childCount.
		for (int i = childObject.transform.childCount - 1; i >= 0; i--)
		{
			childObject.transform.GetChild(i).transform.parent = t1;
		}
		
		
		
	}
	
	public static void detachChildernInParent<T>(this GameObject childObject, T component) where T : Component
	{
		
		
		Transform parentTransform = childObject.transform.parent;
		
		Component[] allComponents = childObject.GetComponentsInChildren(typeof(T));
		
		for (int i = allComponents.Length - 1; i >= 0; i--)
		{
			allComponents[i].transform.parent = parentTransform;
		}
		
		
		
	}
}
