using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// MessageResult
    /// </summary>
    [Serializable]
    public enum MessageResult:int
    {
        /// <summary>
        /// Result when user clicks on 'Yes' button
        /// </summary>
        Yes = 0,
        /// <summary>
        /// Result when user clicks on 'No' button
        /// </summary>
        No = 1,
        /// <summary>
        /// Result when user clicks on 'Ok' button
        /// </summary>
        Ok = 2,
        /// <summary>
        /// Result when user clicks on 'Cancel' button
        /// </summary>
        Cancel = 3
    }
}
