using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// A behaviour with one instance, made on its own object on first use
    /// </summary>
    public class SingletonAuto<T> : MonoBehaviour where T : Component, new()
    {
        static T me;

        /// <summary>
        /// The instance
        /// </summary>
        public static T Me
        {
            get
            {
                if (me == null)
                {
                    me = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return me;
            }
        }
    }
}
