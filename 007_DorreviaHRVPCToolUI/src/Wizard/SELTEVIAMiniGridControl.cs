// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Collections.Generic;
using System.Windows.Forms;
using Dorrevia.HRV.PCTool.Commissioning;
namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class SELTEVIAMiniGridControl : UserControl
    {
        public void SetObjects(List<CommissioningRoomItem> items) { }
        public void SetHeaderText(string room, string projected, string measured) { }
    }
}
