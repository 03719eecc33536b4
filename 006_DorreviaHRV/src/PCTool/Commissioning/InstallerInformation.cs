// SKELETON: compile-only placeholder, to be replaced by the real implementation.
namespace Dorrevia.HRV.PCTool.Commissioning
{
    public class InstallerInformation
    {
        public static readonly InstallerInformation Instance = new InstallerInformation();
        public string Company { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string TechnicianName { get; set; }
        public bool TrySave() { return true; }
    }
}
