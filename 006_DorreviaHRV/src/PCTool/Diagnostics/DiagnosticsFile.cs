using System;
using System.IO;
using System.IO.Compression;
using SELTEVIA.Util.Configuration;

namespace Dorrevia.HRV.PCTool.Diagnostics
{
    /// <summary>
    /// A diagnostics file (*.hrv): a zip holding the device file written by Device.SaveDiagnostics
    /// and, when the unit has one, its week program file.
    /// </summary>
    public sealed class DiagnosticsFile
    {
        private const string DEVICE_FILE_NAME = "Device.xml";
        private const string WEEK_PROGRAM_FILE_NAME = "WeekProgram.xml";

        private DiagnosticsFile(string deviceFilePath, string weekProgramFilePath)
        {
            DeviceFilePath = deviceFilePath;
            WeekProgramFilePath = weekProgramFilePath;
        }

        /// <summary>
        /// Gets the path of the extracted device file, to open with DeviceAddress.FromFile.
        /// </summary>
        public string DeviceFilePath { get; private set; }

        /// <summary>
        /// Gets the path of the extracted week program file, or null when the file has none.
        /// </summary>
        public string WeekProgramFilePath { get; private set; }

        /// <summary>
        /// Extracts a diagnostics file to the temporary folder, replacing what an earlier load left there.
        /// </summary>
        /// <param name="path">The path of the diagnostics file.</param>
        /// <exception cref="IOException">When the file holds no device file.</exception>
        public static DiagnosticsFile Load(string path)
        {
            string folder = ApplicationPaths.GetTempPath("Diagnostics", "Loaded");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            ZipFile.ExtractToDirectory(path, folder);

            string deviceFilePath = Path.Combine(folder, DEVICE_FILE_NAME);
            if (!File.Exists(deviceFilePath))
            {
                throw new IOException(String.Format("The file {0} holds no device file.", path));
            }
            string weekProgramFilePath = Path.Combine(folder, WEEK_PROGRAM_FILE_NAME);
            return new DiagnosticsFile(deviceFilePath, File.Exists(weekProgramFilePath) ? weekProgramFilePath : null);
        }

        /// <summary>
        /// Writes a diagnostics file from a device file and an optional week program file.
        /// </summary>
        /// <param name="path">The path of the diagnostics file to write.</param>
        /// <param name="deviceFilePath">The device file written by Device.SaveDiagnostics.</param>
        /// <param name="weekProgramFilePath">The week program file, or null.</param>
        public static void Save(string path, string deviceFilePath, string weekProgramFilePath)
        {
            // The device file is opened first, so a missing one leaves no file behind at path.
            using (FileStream deviceStream = File.OpenRead(deviceFilePath))
            using (ZipArchive archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                using (Stream entryStream = archive.CreateEntry(DEVICE_FILE_NAME).Open())
                {
                    deviceStream.CopyTo(entryStream);
                }
                if (weekProgramFilePath != null)
                {
                    archive.CreateEntryFromFile(weekProgramFilePath, WEEK_PROGRAM_FILE_NAME);
                }
            }
        }
    }
}
