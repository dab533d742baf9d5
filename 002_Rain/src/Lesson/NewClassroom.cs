/*
 * Lets the user name and create a new classroom for a course, shown inside a ClassroomChooser
 * form. The host passes in the course through SetDataSource. OK raises RequestNewClassroomAction
 * on a background thread; the reply is handled on the UI thread, which adds the classroom to the
 * course and has the form show the classroom list. Localized texts are reapplied on every culture
 * change until the host form closes. Left-button mouse events on the control drag the host form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Rain.Conf;
using Rain.Data;
using RainData.Properties;

namespace Rain.Lesson
{
    public partial class NewClassroom : UserControl, IDataSource
    {
        /// <summary>
        /// Host chooser, used to switch views through ContentAction, to check CloseRequested after
        /// the request, and to drag the window.
        /// </summary>
        ClassroomChooser form;

        /// <summary>
        /// Invoked on the worker thread with the course ID and the typed name, and returns the
        /// server call result. With no handler, postRet stays null and the UI step falls into its
        /// catch.
        /// </summary>
        internal event ClassroomChooser.RequestNewClassroomHandler RequestNewClassroomAction;

        /// <summary>
        /// Set only by SetDataSource and null until then, so InitCourseInfo shows no course title
        /// before it.
        /// </summary>
        _Course course;

        public NewClassroom(ClassroomChooser cc)
        {
            InitializeComponent();

            form = cc;

            MouseDown += ControlMouseDown;
            MouseUp += ControlMouseUp;
            MouseMove += ControlMouseMove;
        }

        /// <summary>
        /// The culture handler is hooked to a static event and removed when the host form closes,
        /// so this control stops being called after that.
        /// </summary>
        void NewClassroom_Load(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Reloads every control's resources for the current culture, marshalled to the UI thread
        /// with Invoke. Layout is suspended around the reload so the controls are laid out once at
        /// the end. Any exception is swallowed.
        /// </summary>
        internal void ApplyResources()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(NewClassroom));
                    CultureInfo resCulture = ResourcesManager.CurrentResourcesCulture;

                    this.OptionPanel.SuspendLayout();
                    TBBackPanel.SuspendLayout();
                    this.panel_ServerLogo.SuspendLayout();
                    ((ISupportInitialize)(this.pictureBox_ServerLogo)).BeginInit();
                    this.SuspendLayout();

                    // ApplyResources also resets the text box's Text, so the user's typed name is
                    // saved here and put back below.
                    string prev_className = classNameTb.Text;
                    resources.ApplyResources(this.classNameTb, "classNameTb", resCulture);
                    resources.ApplyResources(this.cancelBtn, "cancelBtn", resCulture);
                    resources.ApplyResources(this.Tips, "Tips", resCulture);
                    resources.ApplyResources(this.okBtn, "okBtn", resCulture);
                    resources.ApplyResources(this.classroomLabel, "classroomLabel", resCulture);
                    resources.ApplyResources(this.OptionPanel, "OptionPanel", resCulture);
                    resources.ApplyResources(this.TBBackPanel, "TBBackPanel", resCulture);
                    resources.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo", resCulture);
                    resources.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo", resCulture);
                    resources.ApplyResources(this, "$this", resCulture);

                    this.OptionPanel.ResumeLayout(false);
                    this.OptionPanel.PerformLayout();
                    TBBackPanel.ResumeLayout(false);
                    TBBackPanel.PerformLayout();
                    this.panel_ServerLogo.ResumeLayout(false);
                    this.panel_ServerLogo.PerformLayout();
                    ((ISupportInitialize)(this.pictureBox_ServerLogo)).EndInit();
                    this.ResumeLayout(false);
                    this.PerformLayout();

                    // Tips.Text was just replaced by the plain resource text, so the course title
                    // is formatted again.
                    InitCourseInfo();

                    // An empty saved name is not restored, which leaves the text from the
                    // resources in place.
                    if (!string.IsNullOrEmpty(prev_className))
                    {
                        classNameTb.Text = prev_className;
                    }

                    // The logo is set after the resources are applied, so a reload cannot replace
                    // it.
                    this.pictureBox_ServerLogo.BackgroundImage = Config.PRODUCTROUNDLOGO;
                    this.pictureBox_ServerLogo.BackgroundImageLayout = ImageLayout.Zoom;
                }
                catch { }
            }));
        }

        /// <summary>
        /// Accepts only an object whose runtime type is exactly _Course; a subclass is rejected.
        /// Otherwise it shows an error and returns to the classroom list. A new course clears any
        /// name left from before.
        /// </summary>
        public void SetDataSource(object source)
        {
            if (source != null && source.GetType() == typeof(_Course))
            {
                course = source as _Course;
                InitCourseInfo();

                classNameTb.Text = string.Empty;
            }
            else
            {
                MessageBoxManager.Show_InvokeRequired(this, Resources.String_LESSONCLASSROOM_ERRORMSG_COURSEMISSEDFORNEWCLASSROOM, Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Goback_Click(this, null);
            }
        }

        void InitCourseInfo()
        {
            if (course != null)
            {
                // The format string gets the course name as its only argument.
                Tips.Text = string.Format(Resources.String_LESSONCLASSROOM_TITLETEXT_NEWCLASSROOMFORCOURSE, course.Name);
            }
        }

        /// <summary>
        /// An empty name prompts the user and moves focus back to the box. Otherwise the request
        /// runs on a background thread, so the UI stays responsive during the server call.
        /// </summary>
        private void NewClassroom_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.classNameTb.Text))
            {
                MessageBoxManager.Show_InvokeRequired(this, Resources.String_LESSONCLASSROOM_INFORMATION_NEW_CLASSROOMMISSED, Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                classNameTb.Focus();
            }
            else
            {
                // The name is read here, on the UI thread, before the worker starts.
                string classroomName = classNameTb.Text;

                // The thread is a background thread, so it does not keep the process alive on
                // exit.
                new Thread(new ThreadStart(() =>
                {
                    // The outer catch quietly swallows exceptions from the request or from Invoke
                    // itself, for example after the control's handle is gone.
                    try
                    {
                        CallRet postRet = null;

                        if (RequestNewClassroomAction != null)
                        {
                            postRet = RequestNewClassroomAction.Invoke(course.ID, classroomName);
                        }

                        // If the form was asked to close during the request, the result is dropped
                        // and no UI is touched.
                        if (form.CloseRequested)
                        {
                            return;
                        }

                        // The course and the UI are changed only on the UI thread.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            try
                            {
                                if (postRet.OK)
                                {
                                    NewClassroomRet ret = new NewClassroomRet();
                                    // Fills ret from the JSON response body. The server's own OK
                                    // flag decides success, separate from the transport-level
                                    // postRet.OK.
                                    JsonConvert.PopulateObject(postRet.Response, ret);
                                    if (ret.OK)
                                    {
                                        // The new classroom uses the ID returned by the server and
                                        // the name that was sent.
                                        _Classroom newClassroom = new _Classroom(ret.data.Id, classroomName);

                                        // 增加显示新创建的教室
                                        if (course.Classrooms == null)
                                        {
                                            // The course may have no list yet, for example when it
                                            // has no classrooms.
                                            course.Classrooms = new System.Collections.Generic.List<_Classroom>();
                                        }

                                        course.Classrooms.Add(newClassroom);

                                        // The new classroom becomes the course's current one
                                        // before the list view is shown with this course.
                                        course.CurrentClassroom = newClassroom;

                                        if (form.ContentAction != null)
                                        {
                                            form.ContentAction.Invoke(ClassroomChooser.CLASSROOM_LIST, course);
                                        }
                                    }
                                    else if (ret.code == 403)
                                    {
                                        // Code 403 gets its own localized message; any other
                                        // failure shows the server's msg text.
                                        MessageBoxManager.Show_InvokeRequired(this, Resources.String_LESSONCLASSROOM_ERRORMSG_403_TANEWCLASSROOM, Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        MessageBoxManager.Show_InvokeRequired(this, ret.msg, Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    // A failed call, or a failed parse caught below, shows the
                                    // same generic communication error.
                                    MessageBoxManager.Show_InvokeRequired(this, Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_GENERAL, Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                            catch
                            {
                                MessageBoxManager.Show_InvokeRequired(this, Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_GENERAL, Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }));
                    }
                    catch { }
                })) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Returns to the classroom list with null data, unlike the success path, which passes the
        /// course.
        /// </summary>
        private void Goback_Click(object sender, EventArgs e)
        {
            if (form.ContentAction != null)
            {
                form.ContentAction.Invoke(ClassroomChooser.CLASSROOM_LIST, null);
            }
        }

        private void NewClassroom_Paint(object sender, PaintEventArgs e)
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 99, 158, 244), 1))
            {
                // Width - 1 and Height - 1 keep the 1-pixel border's right and bottom edges inside
                // the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
        #region Rectangle Control

        private void TBBackPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws the grey frame around the borderless text box, which sits inside this panel.
            Panel ctrl = sender as Panel;
            using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(255, 171, 173, 173), 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ctrl.Width - 1, ctrl.Height - 1);
            }
        }
        #endregion

        #region Move Window
        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            // Moves the host form only while the left button is held.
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
        /// The left button starts a drag of the host form; any other button ends one already
        /// running.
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
