/*
 * Resolves loggers through whichever factory LogFactory currently holds, naming each one by a
 * type's full name, an object's runtime type or a plain string. Each overload throws on null; a
 * type MyApp.Worker yields the logger name MyApp.Worker.
 */
using System;

namespace SELTEVIA.Util.Logging
{
    public static class LogManager
    {
        public static ILog GetLogger(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            return LogFactory.GetLogFactory().GetLogger(type.FullName);
        }

        public static ILog GetLogger(object @object)
        {
            if (@object == null)
            {
                throw new ArgumentNullException("object");
            }
            return LogFactory.GetLogFactory().GetLogger(@object.GetType().FullName);
        }

        public static ILog GetLogger(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return LogFactory.GetLogFactory().GetLogger(name);
        }
    }
}
