/*
 * Content for the communication error dialog: a warning picture, message and caption labels, and
 * an OK button.
 */
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;

namespace HRVPCToolApp
{
	/// <summary>
	/// Summary description for CommErrorControl.
	/// </summary>
	public partial class CommErrorControl : DialogControl
	{
		#region Constructors (1) 

		public CommErrorControl()
		{
			InitializeComponent();

			// These fonts are set after InitializeComponent, so they override what the designer
			// resources applied.
			this.lblMessage.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblText.Font    = GDI.FONT_WIZARD_CAPTION;
		}

		#endregion Constructors 
	}
}
