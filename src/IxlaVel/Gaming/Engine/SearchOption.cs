using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// SearchOption
    /// </summary>
    [Serializable]
    public enum SearchOption
    {
        /// <summary>
        /// For Equal Option
        /// </summary>
        Equal = 0,
        /// <summary>
        /// For Not Equal Option
        /// </summary>
        NotEqual = 1,
        /// <summary>
        /// For Start with Option
        /// </summary>
        StartWith = 2,
        /// <summary>
        /// For End with Option
        /// </summary>
        EndWith = 3,
        /// <summary>
        /// For Contains Option
        /// </summary>
        Contians = 4,
        /// <summary>
        /// For Not Contains Option
        /// </summary>
        NotContains = 5,
        /// <summary>
        ///  For Not Start with Option
        /// </summary>
        NotStartWith = 6,
        /// <summary>
        /// For Not End with Option
        /// </summary>
        NotEndWith = 7,
        /// <summary>
        /// For Greater Than Option
        /// </summary>
        Greater = 8,
        /// <summary>
        /// For Less Than Option
        /// </summary>
        Less = 9,
        /// <summary>
        /// For Greater Than Or Equal Option
        /// </summary>
        GreaterOrEqual = 10,
        /// <summary>
        /// For Less Than Or Equal Option
        /// </summary>
        LessOrEqual = 11,
        /// <summary>
        /// For IN Option
        /// </summary>
        IN = 12
    }
}
