using System;
using System.Drawing;
using System.Windows.Forms;

namespace RainForms
{
    public static class Utils
    {
        /// <summary>
        /// Widens the drop-down to fit the widest item text, with 10 px of padding or, when the
        /// list scrolls, 25 px for the scroll bar. It never makes the drop-down narrower than the
        /// box, nor narrower than it already is.
        /// </summary>
        public static void ResetComboBoxDropDownWidth(ComboBox comboBox, Graphics graphics)
        {
            float maxlen = 0;
            foreach (object item in comboBox.Items)
            {
                maxlen = Math.Max(maxlen, graphics.MeasureString(comboBox.GetItemText(item), comboBox.Font).Width);
            }

            int width = (int)Math.Ceiling(maxlen) + (comboBox.IntegralHeight || comboBox.Items.Count <= comboBox.MaxDropDownItems ? 10 : 25);
            width = Math.Max(width, comboBox.Width);
            if (comboBox.DropDownWidth < width)
            {
                comboBox.DropDownWidth = width;
            }
        }
    }
}
