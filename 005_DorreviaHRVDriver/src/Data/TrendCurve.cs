using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using SELTEVIA.Async;
using Dorrevia.HRV.Driver.CCM;

namespace Dorrevia.HRV.Driver.Data
{
    public class TrendCurve
    {
        #region Private Fields

        private readonly SynchronizationContext m_syncContext;
        private readonly object m_syncRoot;
        private readonly IList<TrendCurveItem> m_items;
        private readonly IList<TrendCurveItem> m_validItems;

        #endregion

        #region Construction

        internal TrendCurve()
        {
            m_syncContext = SynchronizationContext.Current;
            m_syncRoot = new Object();
            List<TrendCurveItem> items = new List<TrendCurveItem>();
            for (int index = 0; index < 336; index++)
                items.Add(new TrendCurveItem(index));
            m_items = items.AsReadOnly();
            m_validItems = new List<TrendCurveItem>();
            IsValid = false;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Synchronization Root for this trend curve.
        /// </summary>
        [Browsable(false)]
        public Object SyncRoot { get { return m_syncRoot; } }

        /// <summary>
        /// Gets a value indicating whether this instance has valid data.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public Boolean IsValid { get; private set; }

        /// <summary>
        /// Local time when the trend curve has been updated.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Gets all the trend curve items (both valid and non-valid).
        /// </summary>
        public IList<TrendCurveItem> AllItems { get { return m_items; } }

        /// <summary>
        /// Gets only the valid items of the <see cref="AllItems"/> collection.
        /// </summary>
        public IList<TrendCurveItem> ValidItems { get { return m_validItems; } }

        /// <summary>
        /// Gets a value indicating whether this instance has any valid items.
        /// </summary>
        public Boolean HasValidItems { get { return m_validItems.Count > 0; } }

        #endregion

        #region Internal Methods

        internal void Reset()
        {
            lock (m_syncRoot)
            {
                IsValid = false;
                Timestamp = DateTime.MinValue;

                m_validItems.Clear();
                foreach (TrendCurveItem item in m_items)
                    item.Reset();
            }

            RaiseChangedEvent();
        }

        internal void Update(DateTime clock, IList<TrendCurveEntry> entries)
        {
            lock (m_syncRoot)
            {
                m_validItems.Clear();
                for (Int32 i = 0; i < entries.Count; i++)
                {
                    m_items[i].Update(clock, entries[i]);
                    if (m_items[i].IsValid == true)
                        m_validItems.Add(m_items[i]);
                }

                Timestamp = DateTime.Now;
                IsValid = true;
            }

            RaiseChangedEvent();
        }

        #endregion

        #region Event Dispatching

        private void RaiseChangedEvent()
        {
            AsyncHelper.Invoke(m_syncContext, Changed, this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the current state of the trend curve has changed.
        /// </summary>
        public event EventHandler Changed;

        #endregion
    }
}
