// SKELETON: compile-only placeholder, to be replaced by the real implementation.
namespace Dorrevia.HRV.PCTool.Diagnostics
{
    public class DiagnosticsFile
    {
        public static DiagnosticsFile Load(string path) { return new DiagnosticsFile(); }
        public string DeviceFilePath { get; private set; }
        public string WeekProgramFilePath { get; private set; }
    }
}
