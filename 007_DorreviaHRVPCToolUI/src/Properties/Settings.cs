// SKELETON: compile-only placeholder, to be replaced by the real implementation.
namespace Dorrevia.HRV.PCToolUI.Properties
{
    internal class Settings
    {
        public static readonly Settings Default = new Settings();
        public string Companies { get; set; }
        public void Save() { }
    }
}
