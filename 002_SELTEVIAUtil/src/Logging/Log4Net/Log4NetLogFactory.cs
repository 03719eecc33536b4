/*
 * Wraps a new log4net logger on each call, found by name in the repository for the assembly
 * calling GetLogger.
 */
using System.Reflection;
using log4net.Core;

namespace SELTEVIA.Util.Logging.Log4Net
{
    public sealed class Log4NetLogFactory : ILogFactory
    {
        public ILog GetLogger(string name)
        {
            return new Log4NetLogWrapper(name, LoggerManager.GetLogger(Assembly.GetCallingAssembly(), name));
        }
    }
}
