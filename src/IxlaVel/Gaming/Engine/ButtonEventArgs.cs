using System;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// What a button's notification carries
    /// </summary>
    public class ButtonEventArgs : EventArgs
    {
        /// <summary>
        /// The pressed button's object
        /// </summary>
        public GameObject Container;
    }
}
