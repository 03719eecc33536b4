/*
 * Contract for a settings page: caption and hosted control, plus reset and stop calls and a
 * write-only selection flag.
 */
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI
{
    public interface IPageControl
    {
        void ResetPage();
        void StopPage();
        /// <summary>
        /// Get page caption 
        /// </summary>
        string PageCaption { get; }

        /// <summary>
        /// Get page control
        /// </summary>
        Control PageControl { get; }
        bool PageSelected { set; }
    }
}
