/*
 * Serializable enum of three menu execution choices, the last being Both.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum MenuExecutation
    {
        SelectionTap,
        PitPoint,
        Both
    }
}
