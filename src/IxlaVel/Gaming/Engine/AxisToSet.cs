/*
 * Names a single axis or a combination of the X, Y and Z axes.
 */
namespace IxlaVel.Gaming.Engine
{
    public enum AxisToSet
    {
        X,
        Y,
        Z,
        XY,
        XZ,
        YZ,
        XYZ
    }
}
