using System;
using System.Diagnostics;

namespace SELTEVIA.Util.Net4
{
    [DebuggerDisplay("Item1={Item1}")]
    public class Tuple<T1>
    {
        #region Constructors

        public Tuple(T1 item1)
        {
            Item1 = item1;
        }
        #endregion

        #region Public Properties

        public T1 Item1 { get; set; }
        #endregion
    }

    [DebuggerDisplay("Item1={Item1};Item2={Item2}")]
    public class Tuple<T1, T2> : Tuple<T1>
    {
        #region Constructors

        public Tuple(T1 item1, T2 item2)
            : base(item1)
        {
            Item2 = item2;
        }
        #endregion

        #region Public Properties

        public T2 Item2 { get; set; }
        #endregion
    }

    [DebuggerDisplay("Item1={Item1};Item2={Item2};Item3={Item3}")]
    public class Tuple<T1, T2, T3> : Tuple<T1, T2>
    {
        #region - Constructor -

        /// <summary>
        /// initializes a new instance of the <see cref="Tuple{T1, T2, T3}"/> class
        /// to the specified values.
        /// </summary>
        /// <param name="item1">The value to assign to the Item1 field.</param>
        /// <param name="item2">The value to assign to the Item2 field.</param>
        /// <param name="item3">the value to assign to the Item3 field.</param>
        public Tuple(T1 item1, T2 item2, T3 item3)
            : base(item1, item2)
        {
            Item3 = item3;
        }
        #endregion

        #region - Properties -

        /// <summary>
        /// Gets the value of the third component of this tuple.
        /// </summary>
        /// <returns>
        /// A <typeparamref name="T3"/> value.
        /// </returns>
        public T3 Item3 { get; private set; }
        #endregion
    }
}
