using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Game-wide state and helpers
    /// </summary>
    public static class GameEngine
    {
        /// <summary>
        /// The input layer in force; a button reacts only while its layer is this one
        /// </summary>
        public static string CurrentLayer = string.Empty;

        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Coroutine that waits the given seconds of game time
        /// </summary>
        public static IEnumerator Wait(float seconds)
        {
            yield return new WaitForSeconds(seconds);
        }

        /// <summary>
        /// Shuffles the list in place
        /// </summary>
        public static void Shuffle<T>(List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}
