/*
 * Loads three icons embedded in this assembly once, in the static constructor, and hands out the
 * same Icon instances through read-only properties. Every caller therefore shares them, and
 * disposing one would break it for all other users.
 */
using System.Drawing;
using System.Reflection;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.UtilUI.Resources
{
    public static class IconsAndImages
    {
        private static readonly Icon m_ecimIcon;
        private static readonly Icon m_logViewFormIcon;
        private static readonly Icon m_msgBoxDetailsFormIcon;

        /// <summary>
        /// Runs on first access to any member. If a resource name does not match,
        /// GetManifestResourceStream returns null and the Icon constructor throws, which then
        /// surfaces as a TypeInitializationException on every later access.
        /// </summary>
        static IconsAndImages()
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            m_ecimIcon = new Icon(thisAssembly.GetManifestResourceStream(
                "SELTEVIA.UtilUI.Resources.Embedded.ECIM.ico"));

            m_logViewFormIcon = new Icon(thisAssembly.GetManifestResourceStream(
                "SELTEVIA.UtilUI.Resources.Embedded.LogViewForm.ico"));

            m_msgBoxDetailsFormIcon = new Icon(thisAssembly.GetManifestResourceStream(
                "SELTEVIA.UtilUI.Resources.Embedded.MsgBoxDetailsForm.ico"));
        }

        public static Icon ECIMIcon
        {
            get { return m_ecimIcon; }
        }

        public static Icon LogViewFormIcon
        {
            get { return m_logViewFormIcon; }
        }

        public static Icon MsgBoxDetailsFormIcon
        {
            get { return m_msgBoxDetailsFormIcon; }
        }
    }
}
