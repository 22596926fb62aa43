using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// MessageBoxType
    /// </summary>
    [Serializable]
    public enum MessageBoxType : int
    {
        /// <summary>
        /// To show information message
        /// </summary>
        Information = 0,
        /// <summary>
        /// To show warning message
        /// </summary>
        Warning = 1,
        /// <summary>
        /// To show error message
        /// </summary>
        Error = 2,
    }
}
