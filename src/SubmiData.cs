/*
 * Serializable holder for one GameObject list; the manager keeps one per card value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class SubmiData
{
	//	For Number cards
	public List<GameObject> submitChildList = new List<GameObject>();
}
