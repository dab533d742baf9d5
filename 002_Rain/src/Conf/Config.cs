using System.Drawing;

namespace Rain.Conf
{
    /// <summary>
    /// Product settings that the host may set before it opens a dialog.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// The product configuration. Configurations 4 and 10, and 0 with SwitchRain, show no
        /// stamp.
        /// </summary>
        public static int CONFIG_INDEX = 0;

        /// <summary>
        /// The round product logo drawn at the top of every page.
        /// </summary>
        public static Image PRODUCTROUNDLOGO = null;
    }

    /// <summary>
    /// Feature switches that the host may set before it opens a dialog.
    /// </summary>
    public static class FuncStatus
    {
        public static bool SwitchRain = false;

        /// <summary>
        /// Whether a lesson may also run in extra classes.
        /// </summary>
        public static bool IsCloneClassesSupported = false;
    }
}
