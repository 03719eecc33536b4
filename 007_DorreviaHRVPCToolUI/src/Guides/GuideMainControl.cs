/*
 * A step-by-step cable guide: each step is a picture with a line of text, and Back and Next move
 * between the steps. The wizard type picks the AirDial or the CC (CommandCenter) guide. Close
 * ends the guide through its DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Guides
{
    /// <summary>
    /// Cable guide content.
    /// </summary>
    public class GuideMainControl : DialogControl
    {
        /// <summary>
        /// Picks, by wizard type, one of two fixed pairs of parallel arrays holding a picture and a
        /// text for each step, and ShowStep keeps the page on one index into both. m_step is the
        /// only navigation state: Back and Next shift it by one, and ShowStep disables whichever
        /// button would step outside the arrays. The constructor builds every control before its
        /// ShowStep(0) call, because that call fills them.
        /// </summary>
        public enum WizardType { GetAirDialCableGuide, GetCCCableGuide }

        #region Fields

        /// <summary>
        /// Read at the same index as m_texts, so both arrays must keep the same length.
        /// </summary>
        private readonly Bitmap[] m_images;
        private readonly string[] m_texts;
        /// <summary>
        /// Index of the shown step, from 0 to m_texts.Length - 1, and set only through ShowStep.
        /// </summary>
        private int m_step;

        private PictureBox pbStep;
        private Label lblStep;
        private RoundButtonControl btnBack;
        private RoundButtonControl btnNext;

        #endregion

        #region Constructors

        public GuideMainControl(WizardType type)
        {
            m_log = LogManager.GetLogger(this);

            // Any value other than GetAirDialCableGuide, here GetCCCableGuide, takes the else
            // branch.
            if (type == WizardType.GetAirDialCableGuide)
            {
                Text = Common.Guide_AirDialCaption;
                m_images = new Bitmap[] { Properties.Resources.AirDial, Properties.Resources.InstallationOfAirDial };
                m_texts = new string[] { Common.Guide_AirDialStep1, Common.Guide_AirDialStep2 };
            }
            else
            {
                Text = Common.Guide_CCCaption;
                // Both CC steps show the same picture, and only their texts differ.
                m_images = new Bitmap[] { Properties.Resources.LinkCC, Properties.Resources.LinkCC };
                m_texts = new string[] { Common.Guide_CCStep1, Common.Guide_CCStep2 };
            }

            pbStep = new PictureBox { Location = new Point(10, 40), Size = new Size(418, 180), SizeMode = PictureBoxSizeMode.Zoom };
            lblStep = new Label { Location = new Point(10, 226), Size = new Size(418, 48), Font = GDI.FONT_LABEL_TEXT };
            btnBack = new RoundButtonControl { Text = Common.Button_Back, Location = new Point(150, 282), Size = new Size(86, 25) };
            btnBack.Click += new EventHandler(btnBack_Click);
            btnNext = new RoundButtonControl { Text = Common.Button_Next, Location = new Point(246, 282), Size = new Size(86, 25) };
            btnNext.Click += new EventHandler(btnNext_Click);
            // Kept only in Controls, since it has no Click handler of its own.
            RoundButtonControl btnClose = new RoundButtonControl { Text = Common.Button_Close, Location = new Point(342, 282), Size = new Size(86, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { pbStep, lblStep, btnBack, btnNext, btnClose });

            ShowStep(0);
        }

        #endregion

        #region Methods

        private void ShowStep(int step)
        {
            m_step = step;
            pbStep.Image = m_images[step];
            lblStep.Text = m_texts[step];
            // With two steps, step 0 has Back off and Next on, and step 1 has Back on and Next
            // off. Next's bound uses m_texts, so m_images must be at least as long.
            btnBack.Enabled = step > 0;
            btnNext.Enabled = step < m_texts.Length - 1;
        }

        #endregion

        #region Events

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back is disabled at step 0, so this index never drops below zero.
            ShowStep(m_step - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowStep(m_step + 1);
        }

        #endregion
    }
}
