using System.Drawing;

namespace Rain
{
    /// <summary>
    /// Images that the host hands to the dialogs.
    /// </summary>
    public static class CResources
    {
        /// <summary>
        /// The stamp shown on the chooser's pages. None is shown while it is null.
        /// </summary>
        public static Image Stamp { get; set; }
    }
}
