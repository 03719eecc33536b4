/*
 * The installer wizard that MainForm lays over its window: the commissioning report's first page,
 * the attic supply and exhaust balancing pages and the final report page, one at a time over the
 * wizard background, with a previous and a next arrow at the bottom right. Each page gets
 * InitializePageData when it is entered and SavePageData when it is left. The unit is in tuning
 * mode exactly while a balancing page is shown, since those pages write the tuning steps. Next on
 * the last page raises WizardDone; Stop leaves the shown page and so ends tuning as well.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class WizardMainControl : UserControl
    {
        #region Fields

        private ILog m_log;
        private readonly UserControl[] m_pages;
        private readonly Action[] m_initializePage;
        private readonly Action[] m_savePage;
        private readonly bool[] m_tuningPage;
        /// <summary>
        /// Index of the page shown, or -1 before Start and after Stop.
        /// </summary>
        private int m_pageIndex = -1;
        private readonly ImageButton m_btnPrev;
        private readonly ImageButton m_btnNext;

        #endregion

        #region Constructors

        public WizardMainControl()
        {
            m_log = LogManager.GetLogger(this);
            SuspendLayout();

            CommisioningReportPage1 page1 = new CommisioningReportPage1();
            BalacingAirFlow_Attic_Supply supply = new BalacingAirFlow_Attic_Supply();
            BalacingAirFlow_Attic_Exhaust exhaust = new BalacingAirFlow_Attic_Exhaust();
            CommisioningReportFinal final = new CommisioningReportFinal();

            m_pages = new UserControl[] { page1, supply, exhaust, final };
            m_initializePage = new Action[] { page1.InitializePageData, supply.InitializePageData, exhaust.InitializePageData, final.InitializePageData };
            m_savePage = new Action[] { page1.SavePageData, supply.SavePageData, exhaust.SavePageData, final.SavePageData };
            m_tuningPage = new bool[] { false, true, true, false };

            BackgroundImage = Properties.Resources.Baggrund_wizard;
            BackgroundImageLayout = ImageLayout.Stretch;

            foreach (UserControl page in m_pages)
            {
                page.Visible = false;
                Controls.Add(page);
            }

            m_btnPrev = CreateNavButton("btnPrev", HRVImages.WizardNavPrev, WizardNavigate.Previus);
            m_btnNext = CreateNavButton("btnNext", HRVImages.WizardNavNext, WizardNavigate.Next);
            ResumeLayout();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the first page; a page still shown from an earlier start is left first.
        /// </summary>
        public void Start()
        {
            ShowPage(0);
        }

        /// <summary>
        /// Leaves the shown page, which saves it and ends tuning.
        /// </summary>
        public void Stop()
        {
            ShowPage(-1);
        }

        public delegate void WizardDoneEventHandler();
        public event WizardDoneEventHandler WizardDone;

        #endregion

        #region Private Methods

        private ImageButton CreateNavButton(string name, HRVImages image, WizardNavigate direction)
        {
            ImageButton button = new ImageButton();
            button.Name = name;
            button.Image = image;
            button.Size = new Size(40, 40);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += delegate { Navigate(direction); };
            Controls.Add(button);
            button.BringToFront();
            return button;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_btnNext.Location = new Point(ClientSize.Width - m_btnNext.Width - 10, ClientSize.Height - m_btnNext.Height - 10);
            m_btnPrev.Location = new Point(m_btnNext.Left - m_btnPrev.Width - 10, m_btnNext.Top);
        }

        private void Navigate(WizardNavigate direction)
        {
            try
            {
                if (direction == WizardNavigate.Previus)
                {
                    ShowPage(m_pageIndex - 1);
                }
                else if (m_pageIndex < m_pages.Length - 1)
                {
                    ShowPage(m_pageIndex + 1);
                }
                else if (WizardDone != null)
                {
                    WizardDone();
                }
            }
            catch (Exception ex)
            {
                m_log.Error("Wizard navigation failed.", ex);
            }
        }

        /// <summary>
        /// Saves and hides the shown page, switches tuning when it differs for the new page, then
        /// fills and shows the page at index (none for -1).
        /// </summary>
        private void ShowPage(int index)
        {
            if (m_pageIndex >= 0)
            {
                m_savePage[m_pageIndex]();
                m_pages[m_pageIndex].Visible = false;
            }

            bool tuning = (index >= 0) && m_tuningPage[index];
            if (DeviceMgr.Current.TuningEnabled != tuning)
            {
                DeviceMgr.Current.TuningEnabled = tuning;
            }

            m_pageIndex = index;
            if (m_pageIndex >= 0)
            {
                m_initializePage[m_pageIndex]();
                m_pages[m_pageIndex].Visible = true;
                m_btnPrev.Visible = m_pageIndex > 0;
            }
        }

        #endregion
    }
}
