// The start: builds the scene, then runs frames on typed commands (tap, drag, wait, show) read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Game
{
    public static class Program
    {
        /// <summary>
        /// Number of Move steps in a drag, each followed by its own frame, so a drag covers its
        /// path in ten equal parts.
        /// </summary>
        const int DragFrames = 10;

        public static void Main()
        {
            // Build must come first: Begin sends Awake only to the objects already in the scene.
            Scene.Build();
            Host.Begin();
            string line;
            while ((line = Console.ReadLine()) != null) Command(line);
        }

        /// <summary>Runs one typed command; coordinates are in world units.</summary>
        public static void Command(string line)
        {
            // A null separator splits on any whitespace. A blank line gives no words and is
            // ignored.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
            // One argument that is not a number empties the whole list. The guarded cases below
            // then fail on their counts, so a line such as "tap 1 x" prints the help text.
            if (n.Any(float.IsNaN)) n = new float[0];
            switch (words[0])
            {
                // Press and release fall on separate frames, because Input compares held with the
                // value it had at the end of the previous frame. The first frame reports a button
                // down and the second a button up.
                case "tap" when n.Length == 2:
                    Host.Press(n[0], n[1]);
                    Host.Frame();
                    Host.Release();
                    Host.Frame();
                    break;
                case "drag" when n.Length == 4:
                    Host.Press(n[0], n[1]);
                    Host.Frame();
                    for (int i = 1; i <= DragFrames; i++)
                    {
                        // Example: "drag 0 0 2 4" moves to (0.2, 0.4) at step 1, (1, 2) at step 5
                        // and (2, 4) at step 10.
                        Host.Move(n[0] + (n[2] - n[0]) * i / DragFrames, n[1] + (n[3] - n[1]) * i / DragFrames);
                        Host.Frame();
                    }
                    // One more held frame at the end point, before the release frame.
                    Host.Frame();
                    Host.Release();
                    Host.Frame();
                    break;
                case "wait" when n.Length == 1:
                    // This runs the rounded count of fixed 0.02-second frames, so "wait 1" runs 50
                    // frames and "wait 0.005" runs none.
                    Host.Run(n[0]);
                    break;
                case "show" when n.Length == 0:
                    Console.WriteLine(Host.Show());
                    break;
                default:
                    Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | wait S | show");
                    break;
            }
        }
    }
}
