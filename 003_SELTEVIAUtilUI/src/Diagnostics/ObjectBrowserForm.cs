/*
 * A debugging window that shows the objects it is given, one tab each, named after the object's
 * type, with a property grid that reads the object's public properties when the tab is shown.
 * It knows nothing of the objects' types, so any object can be browsed.
 */
using System.Windows.Forms;
namespace SELTEVIA.UtilUI.Diagnostics
{
	public class ObjectBrowserForm : Form
	{
		public ObjectBrowserForm(params object[] objects)
		{
			TabControl tabControl = new TabControl();
			tabControl.Dock = DockStyle.Fill;
			foreach (object obj in objects)
			{
				TabPage page = new TabPage(obj.GetType().Name);
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.ToolbarVisible = false;
				grid.SelectedObject = obj;
				page.Controls.Add(grid);
				tabControl.TabPages.Add(page);
			}
			base.Controls.Add(tabControl);
			base.ClientSize = new System.Drawing.Size(500, 600);
			this.Text = "Object Browser";
		}
	}
}
