/*
 * A borderless Form that asks Windows for a drop shadow through its window class style. When
 * SkinMobile is true, it follows the mouse while the left button is held on its own surface.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RainForms
{
    /// <summary>
    /// A borderless window with a drop shadow. With SkinMobile set, pressing the left button on
    /// the window's own surface drags it.
    /// </summary>
    public class ShadowForm : Form
    {
        private const int CS_DROPSHADOW = 0x20000;

        private bool dragging;
        private Point dragPosition_Screen;

        public ShadowForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }

        public bool SkinMobile { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // The flag is OR-ed in, so any class styles the base already set stay intact.
                createParams.ClassStyle |= CS_DROPSHADOW;
                return createParams;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // This is decided at press time, so changing SkinMobile mid-drag does not affect the
            // current drag.
            this.dragging = this.SkinMobile && e.Button == MouseButtons.Left;
            this.dragPosition_Screen = Control.MousePosition;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.dragging)
            {
                Point position = Control.MousePosition;
                // The window moves by the pointer's screen delta since the last event: with Left
                // at 100 and the pointer going from x 500 to 510, Left becomes 110. Storing the
                // new position keeps each step relative to the previous one.
                this.Location = new Point(this.Left + position.X - this.dragPosition_Screen.X, this.Top + position.Y - this.dragPosition_Screen.Y);
                this.dragPosition_Screen = position;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.dragging = false;
        }
    }
}
