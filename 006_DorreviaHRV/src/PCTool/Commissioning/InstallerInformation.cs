/*
 * Keeps one shared set of persistent settings, whose base is given the local application data
 * folder. It holds the installer's company, address, phone, email and technician name, each under
 * a key named like its property, with an empty default.
 */
using System;
using SELTEVIA.Util.Configuration;

namespace Dorrevia.HRV.PCTool.Commissioning
{
    /// <summary>
    /// The installer's company and technician, kept between runs; the commissioning wizard's first
    /// page writes it and calls TrySave.
    /// </summary>
    public sealed class InstallerInformation : PersistentSettings
    {
        /// <summary>
        /// Created once by the static constructor; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly InstallerInformation m_instance;

        static InstallerInformation()
        {
            m_instance = new InstallerInformation();
        }

        private InstallerInformation() : base(Environment.SpecialFolder.LocalApplicationData)
        {
        }

        public static InstallerInformation Instance
        {
            get { return m_instance; }
        }

        public string Company
        {
            get { return Get("Company", ""); }
            // The setters here only call Set and never save.
            set { Set("Company", value); }
        }

        public string Address
        {
            get { return Get("Address", ""); }
            set { Set("Address", value); }
        }

        public string Phone
        {
            get { return Get("Phone", ""); }
            set { Set("Phone", value); }
        }

        public string Email
        {
            get { return Get("Email", ""); }
            set { Set("Email", value); }
        }

        public string TechnicianName
        {
            get { return Get("TechnicianName", ""); }
            set { Set("TechnicianName", value); }
        }
    }
}
