namespace SELTEVIA.Util.Logging
{
    /// <summary>
    /// Creates the loggers handed out by <see cref="LogFactory"/>.
    /// </summary>
    public interface ILogFactory
    {
        ILog GetLogger(string name);
    }
}
