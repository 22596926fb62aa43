using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// A tap rectangle (no collider) that posts its notification while the current layer is one of its layers
    /// </summary>
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// The notification posted on a tap
        /// </summary>
        public string Notification;
        /// <summary>
        /// The layers in which the button reacts
        /// </summary>
        public string[] Layer;
        /// <summary>
        /// Width and height of the tap rectangle, centred on the button
        /// </summary>
        public Vector3 Size = Vector3.one;

        bool isDisabled;

        /// <summary>
        /// A disabled button ignores taps
        /// </summary>
        public void SetDisable(bool state)
        {
            isDisabled = state;
        }

        void Update()
        {
            if (isDisabled || !Input.GetMouseButtonDown(0) || System.Array.IndexOf(Layer, GameEngine.CurrentLayer) < 0)
            {
                return;
            }
            Vector3 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 centre = transform.position;
            if (System.Math.Abs(tap.x - centre.x) <= Size.x / 2 && System.Math.Abs(tap.y - centre.y) <= Size.y / 2)
            {
                NotificationCentre.Me.PostNotification(Notification, new ButtonEventArgs { Container = gameObject });
            }
        }
    }
}
