using System.Collections.Generic;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Hands each posted notification to the behaviours observing its name
    /// </summary>
    public class NotificationCentre : SingletonAuto<NotificationCentre>
    {
        List<KeyValuePair<Component, string>> observers = new List<KeyValuePair<Component, string>>();

        /// <summary>
        /// Adds an observer of a name; the same pair added again is kept once
        /// </summary>
        public void AddObserver(Component observer, string name)
        {
            KeyValuePair<Component, string> entry = new KeyValuePair<Component, string>(observer, name);
            if (!observers.Contains(entry))
            {
                observers.Add(entry);
            }
        }

        /// <summary>
        /// Sends the name, as a message, to each of its observers
        /// </summary>
        public void PostNotification(string name, ButtonEventArgs args)
        {
            observers.RemoveAll(entry => entry.Key == null);
            foreach (KeyValuePair<Component, string> entry in observers.ToArray())
            {
                if (entry.Value == name)
                {
                    entry.Key.gameObject.SendMessage(name, args);
                }
            }
        }
    }
}
