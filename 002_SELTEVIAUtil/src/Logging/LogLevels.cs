namespace SELTEVIA.Util.Logging
{
    /// <summary>
    /// Severity of a log entry, from the least to the most severe.
    /// </summary>
    public enum LogLevels
    {
        Debug,
        Info,
        Warning,
        Error,
        Fatal
    }
}
