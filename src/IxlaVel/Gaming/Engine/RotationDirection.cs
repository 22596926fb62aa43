/*
 * Serializable rotation direction with None at zero, then Left and Right.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum RotationDirection
    {
        None = 0,
        Left = 1,
        Right = 2
    }
}
