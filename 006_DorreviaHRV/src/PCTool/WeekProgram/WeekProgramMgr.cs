/*
 * Keeps the current week program in one shared instance and ties it to the connected unit by
 * serial number. Reading ProgramData reloads from that unit's XML file in the common application
 * data Settings folder whenever the connected serial differs from the one last loaded. A missing
 * or unreadable file gives an empty program. Import replaces the data from a user-chosen file,
 * Save writes it to the unit's file, and the Clear methods blank one day type.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SELTEVIA.Util.Configuration;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.PCTool.WeekProgram
{
    /// <summary>
    /// This class manages the HRV Week Program.
    /// </summary>
    public sealed class WeekProgramMgr
    {
        private static readonly WeekProgramMgr m_instance;
        private readonly ILog m_log;

        // Program data.
        private readonly string m_weekProgramsPath;

        /// <summary>
        /// Loading, importing, the setter and a failed load each replace this object as a whole;
        /// the Clear methods change it in place.
        /// </summary>
        private WeekProgramData m_programData;
        /// <summary>
        /// Compared with the connected unit's serial on every ProgramData read; any difference
        /// triggers a reload from that unit's file.
        /// </summary>
        private string m_lastLoadedUnitSerialNumber;
        /// <summary>
        /// Empty means no file backs the current data; GetCurrentFilePath turns that into null.
        /// </summary>
        private string m_currentFilePath;

        static WeekProgramMgr()
        {
            m_instance = new WeekProgramMgr();
        }

        private WeekProgramMgr()
        {
            m_log = LogManager.GetLogger(this);

            m_weekProgramsPath = ApplicationPaths.GetPath(Environment.SpecialFolder.CommonApplicationData, "Settings");
            m_programData = new WeekProgramData();
            m_lastLoadedUnitSerialNumber = "";
            m_currentFilePath = string.Empty;
        }

        /// <summary>
        /// Singleton for the week program mgr
        /// </summary>
        public static WeekProgramMgr Instance
        {
            get { return m_instance; }
        }

        private string GetFilePath()
        {
            // The file name includes the connected unit's serial; serial 1234 gives
            // WeekProgram_Unit_1234.xml in the Settings folder.
            return Path.Combine(m_weekProgramsPath, string.Format("WeekProgram_Unit_{0}.xml", DeviceMgr.Current.DeviceInfo.UnitSerialNumber));
        }

        private void Load()
        {
            string filePath = GetFilePath();

            // The serial is recorded before reading, so if the load throws, ProgramData does not
            // retry for the same unit until the serial changes.
            m_lastLoadedUnitSerialNumber = DeviceMgr.Current.DeviceInfo.UnitSerialNumber;

            try
            {
                if (File.Exists(filePath))
                {
                    using (XmlTextReader reader = new XmlTextReader(filePath))
                    {
                        // With DTD processing prohibited, a file that contains a DOCTYPE is
                        // rejected instead of parsed.
                        reader.DtdProcessing = DtdProcessing.Prohibit;

                        // Create the XmlSerializer.
                        XmlSerializer serializer = new XmlSerializer(typeof(WeekProgramData));

                        object obj = serializer.Deserialize(reader);

                        // The exact type test also rejects subclasses. The exception thrown here
                        // is wrapped in IOException by the catch below.
                        if (obj.GetType() == typeof(WeekProgramData))
                        {
                            m_programData = obj as WeekProgramData;
                        }
                        else
                        {
                            throw new Exception(string.Format("Object not of the expected type ({0}).", obj.GetType()));
                        }
                    }

                    m_currentFilePath = filePath;
                }
                else
                {
                    // When this unit has no file, the result is a new empty program with no
                    // current file path.
                    m_programData = new WeekProgramData();
                    m_currentFilePath = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including malformed XML, surfaces as IOException with the
                // original exception inside.
                throw new IOException("Failed to load week program.", ex);
            }
        }

		/// <summary>
		/// Gets or sets the week program data.
		/// </summary>
        public WeekProgramData ProgramData
        {
            get
            {
                // This getter has side effects: reading it after the connected unit changes reads
                // the disk and replaces the held data, discarding unsaved edits.
                if (m_lastLoadedUnitSerialNumber != DeviceMgr.Current.DeviceInfo.UnitSerialNumber)
                {
                    try
                    {
                        Load();
                    }
                    catch (Exception e)
                    {
                        // A failed load leaves an empty program and is logged, not thrown, so
                        // callers of the getter never see load errors.
                        m_programData = new WeekProgramData();
                        m_log.Error(e.Message, e);
                    }
                }

                return m_programData;
            }
			set
			{
				// Assigning changes neither the recorded serial nor the file path, so a later read
				// for a different unit still reloads over the assigned data.
				m_programData = value;
			}
        }

        /// <summary>
        /// Imports data from an XML based on a user selected file.
        /// </summary>
        /// <param name="filePath">Path of the file to load data from.</param>
        /// <exception cref="IOException">When an IO error occurs reading the week program.</exception>
        public void ImportWeekProgram(String filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (XmlTextReader reader = new XmlTextReader(filePath))
                    {
                        reader.DtdProcessing = DtdProcessing.Prohibit;

                        // Create the XmlSerializer.
                        XmlSerializer serializer = new XmlSerializer(typeof(WeekProgramData));

                        object obj = serializer.Deserialize(reader);

                        if (obj.GetType() == typeof(WeekProgramData))
                        {
                            m_programData = obj as WeekProgramData;
                        }
                        else
                        {
                            throw new Exception(string.Format("Object not of the expected type ({0}).", obj.GetType()));
                        }
                    }

                    // GetCurrentFilePath now reports the imported file until the next Save, which
                    // writes to the unit's own file instead.
                    m_currentFilePath = filePath;
                    // The imported program stands for the open unit's own, which ProgramData would load over it otherwise.
                    m_lastLoadedUnitSerialNumber = DeviceMgr.Current.DeviceInfo.UnitSerialNumber;
                }
                else
                {
                    // A path that does not exist is not an error: the data resets to an empty
                    // program and the current path is cleared.
                    m_programData = new WeekProgramData();
                    m_currentFilePath = string.Empty;

                }
            }
            catch (Exception ex)
            {
                throw new IOException("Failed to import week program.", ex);
            }
        }

        /// <summary>
        /// Get the week programs file path currently used.
        /// </summary>
        /// <returns>The week programs current file path, or null if there is none.</returns>
        public string GetCurrentFilePath()
        {
            // Normalizes both null and empty to null for callers.
            if (String.IsNullOrEmpty(m_currentFilePath))
            {
                return null;
            }
            return m_currentFilePath;
        }

        /// <summary>
        /// Clear week days profiles.
        /// </summary>
        public void ClearWeekdays()
        {
            // The weekday program and its five profiles get new zeroed arrays. The weekend arrays
            // and the file path stay untouched, and nothing reaches disk until Save. Because the
            // arrays are replaced, not cleared, references taken earlier still see the old values.
            m_programData.WeekdaysProgram = new int[24];

            // Declare to default zero
            for (int i = 0; i < 24; i++)
            {
                m_programData.WeekdaysProgram[i] = 0;
            }

            m_programData.WeekdaysProgramHome = new int[24];
            m_programData.WeekdaysProgramShower = new int[24];
            m_programData.WeekdaysProgramCook = new int[24];
            m_programData.WeekdaysProgramHeating = new int[24];
            m_programData.WeekdaysProgramBoost = new int[24];
        }

        /// <summary>
        /// Clear week end profiles.
        /// </summary>
        public void ClearWeekend()
        {
            // Same as ClearWeekdays but for the weekend arrays.
            m_programData.WeekendProgram = new int[24];

            // Declare to default zero
            for (int i = 0; i < 24; i++)
            {
                m_programData.WeekendProgram[i] = 0;
            }

            m_programData.WeekendProgramHome = new int[24];
            m_programData.WeekendProgramShower = new int[24];
            m_programData.WeekendProgramCook = new int[24];
            m_programData.WeekendProgramHeating = new int[24];
            m_programData.WeekendProgramBoost = new int[24];
        }

        /// <summary>
        /// Save week program to file.
        /// </summary>
        /// <exception cref="IOException">When an IO error occurs writing the week program.</exception>
        public void Save()
        {
            // The target is always the connected unit's file, not a previously imported path. The
            // held data is written directly, without the reload check that ProgramData does.
            string filePath = GetFilePath();

            try
            {
                // The Settings folder is created on the first save if it is missing.
                if (!Directory.Exists(m_weekProgramsPath))
                {
                    Directory.CreateDirectory(m_weekProgramsPath);
                }

                // Opening the writer this way overwrites an existing file for the unit.
                using (XmlTextWriter writer = new XmlTextWriter(filePath, Encoding.UTF8))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(WeekProgramData));
                    serializer.Serialize(writer, m_programData);
                }

                m_currentFilePath = filePath;
            }
            catch (Exception ex)
            {
                // On failure the path is cleared so no backing file is reported, the error is
                // logged, and the caller still gets an IOException.
                m_log.Error(string.Format("Failed to save week program to {0}.", filePath), ex);
                m_currentFilePath = string.Empty;
                throw new IOException("Failed to save week program.", ex);
            }
        }
    }
}
