/*
 * Shared colour, brushes and fonts, created once when the class is first used and handed out as
 * the same instances to every caller, so a caller must not dispose or alter them. Font sizes are
 * given in pixels, so text size does not follow the system's DPI setting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dorrevia.HRV.PCToolUI
{
    public static class GDI
    {
        #region Colors

        /// <summary>
        /// Has the same RGB values as ColorDefinitions.DorreviaColor; the two are separate and must
        /// be changed together to stay alike.
        /// </summary>
        public static readonly Color COLOR_DORREVIA_BLUE = Color.FromArgb(0, 73, 153);

        #endregion

        #region Brushes

        public static readonly Brush BRUSH_TEXT = Brushes.Black;

        /// <summary>
        /// Built from the colour above, which static initialisation sets first because it is
        /// declared earlier.
        /// </summary>
        public static readonly Brush BRUSH_SOLID_DORREVIA = new SolidBrush(COLOR_DORREVIA_BLUE);

        #endregion

        #region Fonts

        public static readonly Font FONT_BUTTON = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel, 0);

        /// <summary>
        /// Same size and style as FONT_LABEL_TEXT and FONT_LISTVIEW_TEXT, but each is its own Font
        /// object, so changing one definition leaves the others as they are.
        /// </summary>
        public static readonly Font FONT_SMALL_TEXT = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0);

        public static readonly Font FONT_LABEL_TEXT = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0);

        public static readonly Font FONT_LABEL_BOLD_TEXT = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel, 0);

        public static readonly Font FONT_LISTVIEW_TEXT = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0);

        /// <summary>
        /// Omits the character set argument that the fonts above pass as 0.
        /// </summary>
        public static readonly Font FONT_TAB_MENU_TEXT = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_LABEL_SMALL_BOLD_TEXT = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_LABEL_SMALL_TEXT = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Pixel);

        public static readonly Font FONT_PDF_GUIDE_TEXT = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WEEK_TIME_TEXT = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);

        public static readonly Font FONT_WEEK_TIME_BOLD_TEXT = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_CAPTION = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_SMALL_GRID = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_TEXT = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_BOLD_TEXT = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_SMALL_TEXT = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_SMALL_BOLD_TEXT = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);

        public static readonly Font FONT_WIZARD_DISPLAY_TEXT = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
        #endregion
    }
}
