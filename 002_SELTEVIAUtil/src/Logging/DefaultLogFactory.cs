/*
 * Returns one shared LogImpl per name regardless of case: keys are invariant lower case, so
 * App.Main and app.main share one instance, and the lock makes check-and-add atomic across
 * threads.
 */
using System.Collections.Generic;

namespace SELTEVIA.Util.Logging
{
    public sealed class DefaultLogFactory : ILogFactory
    {
        private readonly Dictionary<string, ILog> m_loggers;

        internal DefaultLogFactory()
        {
            m_loggers = new Dictionary<string, ILog>();
        }

        public ILog GetLogger(string name)
        {
            string key = name.ToLowerInvariant();
            ILog result;
            lock (m_loggers)
            {
                if (!m_loggers.ContainsKey(key))
                {
                    // The first caller's spelling becomes Name for every later case variant.
                    m_loggers.Add(key, new LogImpl(name));
                }
                result = m_loggers[key];
            }
            return result;
        }
    }
}
