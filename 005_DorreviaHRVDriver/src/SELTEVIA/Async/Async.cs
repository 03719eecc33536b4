using System;

namespace SELTEVIA.Async
{
    #region Action Delegates

    /// <summary>Encapsulates a method that has no parameters and does not return a value.</summary>
    /// <remarks>
    /// This delegate is not available in .Net 2.0
    /// </remarks>
    internal delegate void Action();

    internal delegate void Action<T1, T2>(T1 obj1, T2 obj2);

    #endregion
}
