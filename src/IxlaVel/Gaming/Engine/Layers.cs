using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Layers used in game
    /// </summary>
    [Serializable]
    public static class Layers
    {
        /// <summary>
        /// Unity's default layer
        /// </summary>
        public const int DEFAULT = 0;
        /// <summary>
        /// Unity's Trasparent FX layer
        /// </summary>
        public const int TRANSPARANT_FX = 1;
        /// <summary>
        /// Do not use ray cast on this layer
        /// </summary>
        public const int IGNORE_RAY_CAST = 2;
        /// <summary>
        /// Reserved for Unity
        /// </summary>
        public const int RESEVERD1 = 3;
        /// <summary>
        /// Unity's water layer
        /// </summary>
        public const int WATER = 4;
        /// <summary>
        /// Reserved for Unity
        /// </summary>
        public const int RESEVERD2 = 5;
        /// <summary>
        /// Reserved for Unity
        /// </summary>
        public const int RESEVERD3 = 6;
        /// <summary>
        /// Reserved for Unity
        /// </summary>
        public const int RESEVERD4 = 7;
        /// <summary>
        /// Layer for 2d map objects
        /// </summary>
        public const int TWO_D_MAP_OBJECT = 26;
        /// <summary>
        /// Layer for 3d objects
        /// </summary>
        public const int THREE_D_OBJECT = 27;
        /// <summary>
        /// Layer for 2d objects
        /// </summary>
        public const int TWO_D_OBJECT = 28;
        /// <summary>
        /// Layer for message box
        /// </summary>
        public const int MESSAGAE_BOX =  29;
        /// <summary>
        /// Layer for sharing objects include all ui and 3d object
        /// </summary>
        public const int SHARING = 30;
        /// <summary>
        /// Layer for profile ui
        /// </summary>
        public const int PROFILE_UI = 31;
    }
}
