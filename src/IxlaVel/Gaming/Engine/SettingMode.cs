namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Chooses whether a setting value is added or subtracted.
    /// </summary>
    public enum SettingMode
    {
        /// <summary>
        /// Addition mode
        /// </summary>
        Addition = 0,
        /// <summary>
        /// Subtraction mode
        /// </summary>
        Subtraction = 1
    }
}
