/*
 * Setting choices with explicit values; Scale is 3, and no member has value 2.
 */
namespace IxlaVel.Gaming.Engine
{
    public enum SettingOption
    {
        None = 0,
        Position = 1,
        Scale = 3
    }
}
