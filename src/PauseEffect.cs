using UnityEngine;


/// <summary>
/// Unchanged means the current pause state is kept.
/// </summary>
public enum PauseEffect
{
    Unchanged,
    Pause,
    Unpause,
}
