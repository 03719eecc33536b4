/*
 * Yes/No prompt about starting the wizard. The designer's buttons return DialogResult Yes or No.
 */
using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI
{
	public partial class ShowWizardControl : DialogControl
	{
        public ShowWizardControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			lblText.Font = GDI.FONT_LABEL_BOLD_TEXT;
        }    
	}
}
