using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// SerializationType
    /// </summary>
    [Serializable]
    public enum SerializationType:int
    {
        /// <summary>
        /// Serialization in xml
        /// </summary>
        XML = 0,
        /// <summary>
        /// Serialization in binary
        /// </summary>
        Binary = 1,
        /// <summary>
        /// Serialization in json
        /// </summary>
        Json = 2
    }
}
