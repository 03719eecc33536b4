/*
 * Holds the tool's per-user persisted settings as one instance created by the static constructor
 * and kept in the local application data folder through the PersistentSettings base. Each property
 * reads its key with a default value and writes the same key back.
 */
using System;
using System.Collections.Generic;
using SELTEVIA.Util.Configuration;
using Dorrevia.HRV.Driver.Data;

namespace Dorrevia.HRV.PCTool
{
    public sealed class ProgramSettings : PersistentSettings
    {
        private static readonly ProgramSettings m_instance;

        static ProgramSettings()
        {
            m_instance = new ProgramSettings();
        }

        private ProgramSettings() : base(Environment.SpecialFolder.LocalApplicationData)
        {
        }

        public static ProgramSettings Instance
        {
            get { return m_instance; }
        }

        public bool IsInitialCultureInfoNameSet
        {
            get { return Get("IsInitialCultureInfoNameSet", false); }
            set { Set("IsInitialCultureInfoNameSet", value); }
        }

        public bool IsInitialUserCultureInfoNameSet
        {
            get { return Get("IsInitialUserCultureInfoNameSet", false); }
            set { Set("IsInitialUserCultureInfoNameSet", value); }
        }

        public string CultureInfoName
        {
            // Without a saved value the culture name is en-US.
            get { return Get("CultureInfoName", "en-US"); }
            set { Set("CultureInfoName", value); }
        }

        public List<HrvUnitType> HrvUnitType
        {
            // The whole list is read and written back as one value. A missing key yields a new
            // empty list.
            get { return Get("HrvUnitType", new List<HrvUnitType>()); }
            set { Set("HrvUnitType", value); }
        }
    }
}
