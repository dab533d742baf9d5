using System;
using System.Globalization;

namespace Rain
{
    /// <summary>
    /// Holds the culture of the dialogs' texts. Open pages listen to CultureChanged and relabel
    /// themselves.
    /// </summary>
    public static class ResourcesManager
    {
        private static CultureInfo currentResourcesCulture = CultureInfo.CurrentUICulture;

        public static event EventHandler CultureChanged;

        /// <summary>
        /// Setting the culture also sets it for the shared strings, then raises CultureChanged.
        /// </summary>
        public static CultureInfo CurrentResourcesCulture
        {
            get { return currentResourcesCulture; }
            set
            {
                currentResourcesCulture = value;
                RainData.Properties.Resources.Culture = value;

                EventHandler handler = CultureChanged;
                if (handler != null)
                {
                    handler(null, EventArgs.Empty);
                }
            }
        }
    }
}
