/*
 * Serializable pair holding an origin and a destination GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class HintMovementNumber
{
	public GameObject origObject;
	public GameObject destObject;

}
