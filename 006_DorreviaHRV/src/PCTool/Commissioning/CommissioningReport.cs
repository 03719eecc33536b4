/*
 * Holds the data gathered while commissioning a unit: placement, desired airflows, computed
 * pressures, per-room airflow lists, measured power, a value named SEL, installer and customer
 * details, and free-text issues. Instances are created only through the static Current property,
 * which keeps one report per unit serial number in a static dictionary for the life of the
 * process. Reading Current again for the same connected unit returns the same object. Values
 * entered on one screen are therefore visible to later readers such as the PDF creator, and each
 * unit's entries stay apart.
 */
using System.Collections.Generic;

namespace Dorrevia.HRV.PCTool.Commissioning
{
    public class CommissioningReport
    {
        #region Members

        /// <summary>
        /// Keyed by serial number. Entries are added but never removed here, so a unit that is
        /// connected again later gets back its earlier report.
        /// </summary>
        private static Dictionary<string, CommissioningReport> m_reports;

        private UnitPlacement m_unitPlacement;
        private int m_desiredExhaustAirFlow;
        private int m_calculatedExhaustPressure;
        private int m_desiredSupplyAirFlow;
        private int m_calculatedSupplyPressure;
        private decimal m_measuredWatt;
        private bool m_ventChecked;
        private decimal m_calculatedSEL;

        /// <summary>
        /// Exhaust-side room rows; the PDF creator prints them in list order.
        /// </summary>
        private List<CommissioningRoomItem> m_lstRoomExhaust;
        private List<CommissioningRoomItem> m_lstRoomSupply;

        private string m_companyName;
        private string m_companyAddress;
        private string m_companyPhone;
        private string m_companyEmailAddress;
        private string m_dateOfCommisioning;
        private string m_nameServiceTechnician;
        private string m_customerName;
        private string m_customerAddress;
        private string m_customerCity;
        private string m_customerPhone;
        private string m_issues;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the shared dictionary once, before Current is first used.
        /// </summary>
        static CommissioningReport()
        {
            m_reports = new Dictionary<string, CommissioningReport>();
        }

        /// <summary>
        /// Private, so Current is the only way to get an instance. Strings start empty rather than
        /// null. m_measuredWatt, m_ventChecked and m_calculatedSEL keep their defaults of 0, false
        /// and 0.
        /// </summary>
        private CommissioningReport()
        {
            m_unitPlacement = UnitPlacement.Attic;
            m_desiredExhaustAirFlow = 0;
            m_calculatedExhaustPressure = 0;
            m_desiredSupplyAirFlow = 0;
            m_calculatedSupplyPressure = 0;

            m_lstRoomExhaust = new List<CommissioningRoomItem>();
            m_lstRoomSupply = new List<CommissioningRoomItem>();

            m_companyName = "";
            m_companyAddress = "";
            m_companyPhone = "";
            m_companyEmailAddress = "";
            m_dateOfCommisioning = "";
            m_nameServiceTechnician = "";
            m_customerName = "";
            m_customerAddress = "";
            m_customerCity = "";
            m_customerPhone = "";
            m_issues = "";
        }
        #endregion

        #region public methods
        /// <summary>
        /// Looks up the serial number of DeviceMgr.Current's device and adds a fresh report the
        /// first time that serial is seen, so this getter never returns null. A null serial makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        public static CommissioningReport Current
        {
            get 
            {
                string sn = DeviceMgr.Current.DeviceInfo.UnitSerialNumber;
                if (!m_reports.ContainsKey(sn))
                {
                    m_reports.Add(sn, new CommissioningReport());
                }
                return m_reports[sn]; 
            }
        }

        public UnitPlacement UnitPlacement
        {
            get { return m_unitPlacement; }
            set { m_unitPlacement = value; }
        }

        public int DesiredExhaustAirFlow
        {
            get { return m_desiredExhaustAirFlow; }
            set { m_desiredExhaustAirFlow = value; }
        }

        public int CalculatedExhaustPressure
        {
            get { return m_calculatedExhaustPressure; }
            set { m_calculatedExhaustPressure = value; }
        }

        public int DesiredSupplyAirFlow
        {
            get { return m_desiredSupplyAirFlow; }
            set { m_desiredSupplyAirFlow = value; }
        }

        public int CalculatedSupplyPressure
        {
            get { return m_calculatedSupplyPressure; }
            set { m_calculatedSupplyPressure = value; }
        }

        /// <summary>
        /// The getter hands out the live list, so items callers add go straight into the report.
        /// The setter replaces the list object outright.
        /// </summary>
        public List<CommissioningRoomItem> LstRoomExhaust
        {
            get { return m_lstRoomExhaust; }
            set { m_lstRoomExhaust = value; }
        }

        public List<CommissioningRoomItem> LstRoomSupply
        {
            get { return m_lstRoomSupply; }
            set { m_lstRoomSupply = value; }
        }

        public string CompanyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }

        public string CompanyAddress
        {
            get { return m_companyAddress; }
            set { m_companyAddress = value; }
        }

        public string CompanyPhone
        {
            get { return m_companyPhone; }
            set { m_companyPhone = value; }
        }

        public string CompanyEmailAddress
        {
            get { return m_companyEmailAddress; }
            set { m_companyEmailAddress = value; }
        }

        public string DateOfCommisioning
        {
            get { return m_dateOfCommisioning; }
            set { m_dateOfCommisioning = value; }
        }

        public string NameServiceTechnician
        {
            get { return m_nameServiceTechnician; }
            set { m_nameServiceTechnician = value; }
        }

        public string CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }

        public string CustomerAddress
        {
            get { return m_customerAddress; }
            set { m_customerAddress = value; }
        }

        public string CustomerCity
        {
            get { return m_customerCity; }
            set { m_customerCity = value; }
        }

        public string CustomerPhone
        {
            get { return m_customerPhone; }
            set { m_customerPhone = value; }
        }

        public string Issues
        {
            get { return m_issues; }
            set { m_issues = value; }
        }

        public decimal MeasuredWatt
        {
            get { return m_measuredWatt; }
            set { m_measuredWatt = value; }
        }

        public bool VentChecked
        {
            get { return m_ventChecked; }
            set { m_ventChecked = value; }
        }

        public decimal CalculatedSEL
        {
            get { return m_calculatedSEL; }
            set { m_calculatedSEL = value; }
        }

        #endregion
    }
}
