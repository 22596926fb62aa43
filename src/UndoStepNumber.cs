/*
 * Serializable record of a move's origin and end column, card index and location string.
 */
using System;

[Serializable]
public class UndoStepNumber
{
	public int originColIndex;
	public int endColIndex;
	public int originCardIndex;
	public int endCardIndex;
	public string cardOriginLocation;
	public string cardEndLocation;
}
