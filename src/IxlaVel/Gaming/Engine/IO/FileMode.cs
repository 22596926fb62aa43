namespace IxlaVel.Gaming.Engine.IO
{
    /// <summary>
    /// FileMode
    /// </summary>
    public enum FileMode
    {
        /// <summary>
        /// Create a new file or overwrite existing file.
        /// </summary>
        CreateOverwirte = 0,
        /// <summary>
        /// Append existing else create a new one. Speed is less as compare with create file.
        /// </summary>
        Append = 1,
        /// <summary>
        /// Read only file with exception if file does not exist.
        /// </summary>
        Open = 2
    } 
}
