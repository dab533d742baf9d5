/*
 * A welcome page inside a ClassroomChooser whose one way forward is the new-course page. The
 * constructor keeps the chooser and routes presses and moves on the page's own surface to the
 * chooser's drag methods, so the borderless dialog can be moved from here. On Load it applies
 * localized texts and subscribes to the static ResourcesManager.CultureChanged event. It removes
 * that handler when the chooser closes, so a closed dialog is no longer relabelled or kept
 * reachable from the event.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Rain.Conf;
using RainData.Properties;

namespace Rain.Lesson
{
    /// <summary>
    /// The welcome page, shown when the user has no course yet. It leads to the new-course page.
    /// </summary>
    public partial class NullCourseTip : UserControl
    {
        /// <summary>
        /// The hosting chooser: every navigation and drag request goes through it.
        /// </summary>
        ClassroomChooser form;

        public NullCourseTip(ClassroomChooser cc)
        {
            InitializeComponent();

            form = cc;

            MouseDown += ControlMouseDown;
            MouseUp += ControlMouseUp;
            MouseMove += ControlMouseMove;
        }

        void NullCourseTip_Load(object sender, EventArgs e)
        {
            // This runs here rather than in the constructor because the Invoke inside
            // ApplyResources needs the control's window handle, which exists by Load.
            ApplyResources();
            ResourcesManager.CultureChanged += ResourcesManager_CultureChanged;
            form.FormClosed += Form_FormClosed;
        }

        void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ResourcesManager.CultureChanged -= ResourcesManager_CultureChanged;
        }

        void ResourcesManager_CultureChanged(object sender, EventArgs e)
        {
            ApplyResources();
        }

        internal void ApplyResources()
        {
            // Invoke runs the relabelling on the control's own thread, whichever thread raised
            // CultureChanged, and waits for it to finish.
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(NullCourseTip));
                    CultureInfo resCulture = ResourcesManager.CurrentResourcesCulture;

                    // Layout is suspended for the whole batch, so the individual property changes
                    // from the resources do not each trigger a layout pass.
                    this.OptionPanel.SuspendLayout();
                    this.panel_ServerLogo.SuspendLayout();
                    ((ISupportInitialize)(this.pictureBox_ServerLogo)).BeginInit();
                    this.SuspendLayout();

                    resources.ApplyResources(this.tipLabel, "tipLabel", resCulture);
                    resources.ApplyResources(this.newCourseBtn, "newCourseBtn", resCulture);
                    resources.ApplyResources(this.cancelBtn, "cancelBtn", resCulture);
                    resources.ApplyResources(this.Tips, "Tips", resCulture);
                    resources.ApplyResources(this.OptionPanel, "OptionPanel", resCulture);
                    resources.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo", resCulture);
                    resources.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo", resCulture);
                    resources.ApplyResources(this, "$this", resCulture);

                    this.OptionPanel.ResumeLayout(false);
                    this.panel_ServerLogo.ResumeLayout(false);
                    ((ISupportInitialize)(this.pictureBox_ServerLogo)).EndInit();
                    this.ResumeLayout(false);

                    // These are assigned after the resource pass, so they win over anything that
                    // pass sets on the picture box.
                    this.pictureBox_ServerLogo.BackgroundImage = Config.PRODUCTROUNDLOGO;
                    this.pictureBox_ServerLogo.BackgroundImageLayout = ImageLayout.Zoom;
                }
                catch { }
            }));
        }

        /// <summary>
        /// This uses the same entry point the host calls, asking for the NEW_COURSE page with no
        /// course argument. Nothing happens if the chooser has no ContentAction.
        /// </summary>
        private void NewCourse_Click(object sender, EventArgs e)
        {
            if (form.ContentAction != null)
            {
                form.ContentAction.Invoke(ClassroomChooser.NEW_COURSE, null);
            }
        }

        private void NullCourseTip_Paint(object sender, PaintEventArgs e)
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 99, 158, 244), 1))
            {
                // Width − 1 and Height − 1 are used because a one-pixel pen draws one pixel past
                // the given size. On a 300 by 200 control the border runs from 0 to 299 and from 0
                // to 199, the last visible pixels.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private void cancelBtn_MouseEnter(object sender, EventArgs e)
        {
            this.cancelBtn.BackgroundImage = Resources.close_dialog_hover;
        }

        private void cancelBtn_MouseLeave(object sender, EventArgs e)
        {
            this.cancelBtn.BackgroundImage = Resources.close_dialog;
        }

        #region Move Wind
        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                form.MoveWithMouse();
            }
        }

        private void ControlMouseUp(object sender, MouseEventArgs e)
        {
            form.EndDrag();
        }

        /// <summary>
        /// Only the left button starts a drag; any other button ends one that may still be running.
        /// </summary>
        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                form.BeginDrag();
            }
            else
            {
                form.EndDrag();
            }
        }
        #endregion
    }
}
