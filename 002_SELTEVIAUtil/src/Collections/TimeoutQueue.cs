using System;
using System.Collections.Generic;
using System.Threading;

namespace SELTEVIA.Util.Collections
{
    /// <summary>
    /// Represents a queue of objects. With the possibility to terminate waiting on a Dequeue for all threads.
    /// </summary>
    /// <typeparam name="T">Specifies the type of elements in the queue.</typeparam>
    /// <remarks>
    /// Differences to a <see cref="Queue{T}"/>:
    /// <list type="bullet">
    /// <item>
    /// Provides a timeout support for the Dequeue method.
    /// </item>
    /// <item>
    /// Provides an option to terminate all pending Dequeue requests.
    /// </item>
    /// </list>
    /// </remarks>
    public class TimeoutQueue<T>
    {
        #region Private Variables

        private readonly object m_syncObject;
        private readonly Queue<T> m_queue;
        private readonly ManualResetEvent m_event;
        private bool m_terminated;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeoutQueue{T}"/> class that is empty and has the default initial capacity.
        /// </summary>
        public TimeoutQueue()
        {
            m_syncObject = new object();
            m_queue = new Queue<T>();
            m_event = new ManualResetEvent(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeoutQueue{T}"/> class that is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new queue can initially store.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para><paramref name="capacity"/> is less than 0.</para>
        /// </exception>
        public TimeoutQueue(int capacity)
        {
            m_syncObject = new object();
            m_queue = new Queue<T>(capacity);
            m_event = new ManualResetEvent(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeoutQueue{T}"/> class that contains elements copied from the specified <see cref="IEnumerable{T}"/> and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="collection">The <see cref="IEnumerable{T}"/> to copy elements from.</param>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="collection"/> is a null reference (<c>Nothing</c> in Visual Basic).</para>
        /// </exception>
        public TimeoutQueue(IEnumerable<T> collection)
        {
            m_syncObject = new object();
            m_queue = new Queue<T>(collection);
            m_event = new ManualResetEvent(false);
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Gets a value indicating whether this queue is terminated.
        /// </summary>
        /// <value><see langword="true"/> if this queue is terminated; otherwise, <see langword="false"/>.</value>
        public bool Terminated
        {
            get
            {
                bool result;
                lock (m_syncObject)
                {
                    result = m_terminated;
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the queue.
        /// </summary>
        public int Count
        {
            get
            {
                int result;
                lock (m_syncObject)
                {
                    result = m_queue.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// Adds an object to the end of the queue and clears the terminated state.
        /// </summary>
        /// <param name="item">The object to add to the queue.</param>
        /// <returns>The item count after adding the element to the queue.</returns>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="item"/> is a null reference (<c>Nothing</c> in Visual Basic).</para>
        /// </exception>
        public int Enqueue(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            int result;
            lock (m_syncObject)
            {
                m_terminated = false;
                m_queue.Enqueue(item);
                // Wake-up all waiting threads.
                m_event.Set();
                result = m_queue.Count;
            }
            return result;
        }

        /// <summary>
        /// Removes and returns the object at the beginning of the queue, or the default value if none arrives in time or the queue is terminated.
        /// </summary>
        /// <param name="timeoutMs">The timeout duration in milliseconds.</param>
        /// <returns>The object that is removed from the beginning of the queue.</returns>
        public T Dequeue(int timeoutMs)
        {
            if (timeoutMs < 0 && timeoutMs != Timeout.Infinite)
            {
                throw new ArgumentOutOfRangeException("timeoutMs", "Must be >= 0 or Timeout.Infinite");
            }

            T result;
            lock (m_syncObject)
            {
                if (m_queue.Count > 0)
                {
                    return m_queue.Dequeue();
                }
                if (m_terminated)
                {
                    return default(T);
                }
                m_event.Reset();
            }
            m_event.WaitOne(timeoutMs, false);
            // use this trick with lock()'s to make access to the queue object threadsafe as
            // well.
            lock (m_syncObject)
            {
                if (m_queue.Count > 0)
                {
                    result = m_queue.Dequeue();
                }
                else
                {
                    result = default(T);
                }
            }
            return result;
        }

        /// <summary>
        /// Removes all objects from the queue.
        /// </summary>
        public void Clear()
        {
            lock (m_syncObject)
            {
                m_queue.Clear();
                m_event.Set();
            }
        }

        /// <summary>
        /// Removes all objects from the queue and terminates the queue to release all waiting threads.
        /// </summary>
        public void ClearAndTerminate()
        {
            lock (m_syncObject)
            {
                m_queue.Clear();
                m_terminated = true;
                m_event.Set();
            }
        }
        #endregion
    }
}
