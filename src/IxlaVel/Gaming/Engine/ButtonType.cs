/*
 * Serializable enum with two button kinds, Ray and Rect.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum ButtonType
    {
        Ray,
        Rect
    }
}
