/*
 * Holds the shared ILogFactory and creates a DefaultLogFactory on first use unless SetLogFactory
 * supplied one; setting null brings back a default on the next call.
 */
namespace SELTEVIA.Util.Logging
{
    public static class LogFactory
    {
        private static ILogFactory m_logFactory;

        public static ILogFactory GetLogFactory()
        {
            if (m_logFactory == null)
            {
                m_logFactory = new DefaultLogFactory();
            }

            return m_logFactory;
        }

        public static void SetLogFactory(ILogFactory logFactory)
        {
            m_logFactory = logFactory;
        }
    }
}
