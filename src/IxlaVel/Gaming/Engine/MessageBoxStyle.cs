using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// MessageBoxStyle
    /// </summary>
    [Serializable]
    public enum MessageBoxStyle : int
    {
        /// <summary>
        /// To show Yes No button in message box
        /// </summary>
        YesNo = 0,
        /// <summary>
        /// To show Ok button in message box
        /// </summary>
        Ok = 1,
        /// <summary>
        /// To show Ok Cancel button in message box
        /// </summary>
        OkCancel = 2,
        /// <summary>
        /// To show Yes Ok No button in message box
        /// </summary>
        YesOkNo = 3,
    }
}
