/*
 * Two colours in static fields without readonly, so any assignment changes them for every reader.
 */
using System.Drawing;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    class ColorDefinitions
    {
        public ColorDefinitions()
        {
        }

        public static Color DorreviaColor = Color.FromArgb(0, 73, 153);
        public static Color MouseOverButton = Color.FromArgb(126, 172, 207);

    }
}
