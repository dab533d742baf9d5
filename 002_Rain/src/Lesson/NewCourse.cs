/*
 * Lets the user create either a new course together with its first classroom, or a new classroom
 * inside an existing course; the argument given to SetDataSource decides which. SetDataSource
 * resets the view, chooses the mode and collects the names that already exist. The OK click checks
 * both text boxes and runs the candidate name through StringUtils.GetName. It then either waits on
 * a confirmation panel or starts the request at once. Requests go out on a background thread
 * through RequestNewCourseAction or RequestNewClassroomAction, and the result comes back to the UI
 * thread: on success a course goes to the chooser's ContentAction, on failure a message box
 * appears and OptionPanel is enabled again. ApplyResources localizes the controls again on load
 * and on every culture change.
 */
namespace Rain.Lesson
{
    using Newtonsoft.Json;
    using Rain;
    using Rain.Conf;
    using Rain.Data;
    using RainData;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    public class NewCourse : UserControl, IDataSource
    {
        /// <summary>
        /// Owning chooser: supplies the Bluetooth flag at construction, ContentAction for results,
        /// CloseRequested for cancelled work, and the drag methods.
        /// </summary>
        private ClassroomChooser form;
        /// <summary>
        /// Course received in classroom mode; AddClassroomOnly sends its ID and inserts the new
        /// classroom into this same object's list.
        /// </summary>
        private _Course course;
        /// <summary>
        /// True when SetDataSource received exactly a _Course. Only a classroom is then created,
        /// checked against that course's classroom names. When false, a course and a classroom are
        /// created together, checked against the user's course names.
        /// </summary>
        private bool AddClassroom;
        /// <summary>
        /// Chooses back images (true) or close images (false) for GoBackBtn, in both the normal and
        /// the hover state.
        /// </summary>
        private bool _showGoBack;
        /// <summary>
        /// Name produced by StringUtils.GetName for the pending request. It fills the existed-name
        /// warning and, if non-empty, replaces the text box value on confirm; SetDataSource resets
        /// it to null.
        /// </summary>
        private string _newName = null;
        /// <summary>
        /// Names that GetName compares against; refilled on every SetDataSource call, and
        /// duplicates are kept as they come.
        /// </summary>
        private List<string> _existedNames = new List<string>();
        private IContainer components = null;
        private TextBox classNameTb;
        private Button GoBackBtn;
        private Label Tips;
        private Button okBtn;
        private Label courseNameLabel;
        private Label classroomLabel;
        private TextBox courseNameTb;
        private Panel OptionPanel;
        private Panel ClassTBBackPanel;
        private Panel CourseTBBackPanel;
        private Panel ConfirmPanel;
        private Button CancelBtn_NameChanged;
        private Button ConfirmBtn_NameChanged;
        private Label TipsLabel_Existed;
        private PictureBox StampPb;
        private Label lblBluetoothTips;
        private Panel panel_ServerLogo;
        private PictureBox pictureBox_ServerLogo;

        /// <summary>
        /// Raised on a worker thread with the course ID and classroom name; the handler must return
        /// the CallRet synchronously. With no handler, the result stays null and the generic error
        /// is shown.
        /// </summary>
        internal event ClassroomChooser.RequestNewClassroomHandler RequestNewClassroomAction;

        /// <summary>
        /// Same contract as RequestNewClassroomAction, but it takes the course name and classroom
        /// name.
        /// </summary>
        internal event ClassroomChooser.RequestNewCourseHandler RequestNewCourseAction;

        /// <summary>
        /// The drag handlers are attached to this control only, so dragging over child controls
        /// does not move the chooser. The Bluetooth tip is shown or hidden once, here.
        /// </summary>
        public NewCourse(ClassroomChooser cc)
        {
            this.InitializeComponent();
            this.form = cc;
            this.StampPb.Image = Rain.CResources.Stamp;
            this.lblBluetoothTips.Visible = cc.Bluetooth;
            this.MouseDown += new MouseEventHandler(this.ControlMouseDown);
            this.MouseUp += new MouseEventHandler(this.ControlMouseUp);
            this.MouseMove += new MouseEventHandler(this.ControlMouseMove);
        }

        /// <summary>
        /// Detaches from the static CultureChanged event when the chooser closes, pairing the
        /// subscription made in NewCourse_Load, so the static event stops calling into this
        /// control.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ResourcesManager.CultureChanged -= new EventHandler(this.ResourcesManager_CultureChanged);
        }

        /// <summary>
        /// Runs through base.Invoke, so a CultureChanged raised on another thread still touches
        /// controls on the UI thread; the caller blocks until it finishes.
        /// </summary>
        internal void ApplyResources()
        {

            base.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    // Loads this type's localized resources for the culture chosen by
                    // ResourcesManager rather than the thread's UI culture.
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(Rain.Lesson.NewCourse));
                    System.Globalization.CultureInfo cultureInfo = Rain.ResourcesManager.CurrentResourcesCulture;
                    // Layout is suspended on every container the resources touch and resumed in
                    // the same nesting at the end, so the many property changes cause one layout
                    // pass.
                    this.OptionPanel.SuspendLayout();
                    this.ClassTBBackPanel.SuspendLayout();
                    this.CourseTBBackPanel.SuspendLayout();
                    ((ISupportInitialize)this.StampPb).BeginInit();
                    this.ConfirmPanel.SuspendLayout();
                    this.panel_ServerLogo.SuspendLayout();
                    ((ISupportInitialize)this.pictureBox_ServerLogo).BeginInit();
                    base.SuspendLayout();
                    // Typed text is saved because applying resources to the text boxes can
                    // overwrite Text; it is restored below only when it was non-empty.
                    string txtCourseName = this.courseNameTb.Text;
                    string txtClassName = this.classNameTb.Text;
                    resources.ApplyResources(this, "$this", cultureInfo);
                    // ConfirmPanel visibility is state set at run time (shown while a renamed name
                    // awaits confirmation), so the resource value must not replace it.
                    bool visible_ConfirmPanel = this.ConfirmPanel.Visible;
                    resources.ApplyResources(this.ConfirmPanel, "ConfirmPanel", cultureInfo);
                    if (this.ConfirmPanel.Visible != visible_ConfirmPanel)
                    {
                        this.ConfirmPanel.Visible = visible_ConfirmPanel;
                    }
                    // OptionPanel is disabled while a request runs or a confirmation is pending;
                    // this keeps that state across the resource reload.
                    bool enableOptionPanel = this.OptionPanel.Enabled;
                    resources.ApplyResources(this.OptionPanel, "OptionPanel", cultureInfo);
                    if (this.OptionPanel.Enabled != enableOptionPanel)
                    {
                        this.OptionPanel.Enabled = enableOptionPanel;
                    }
                    resources.ApplyResources(this.CourseTBBackPanel, "CourseTBBackPanel", cultureInfo);
                    resources.ApplyResources(this.ClassTBBackPanel, "ClassTBBackPanel", cultureInfo);
                    resources.ApplyResources(this.TipsLabel_Existed, "TipsLabel_Existed", cultureInfo);
                    // The resource text replaces the formatted warning, so the warning is rebuilt
                    // with the current mode and _newName.
                    this.ResetExistedTips();
                    resources.ApplyResources(this.ConfirmBtn_NameChanged, "ConfirmBtn_NameChanged", cultureInfo);
                    resources.ApplyResources(this.CancelBtn_NameChanged, "CancelBtn_NameChanged", cultureInfo);
                    resources.ApplyResources(this.classNameTb, "classNameTb", cultureInfo);
                    resources.ApplyResources(this.GoBackBtn, "GoBackBtn", cultureInfo);
                    // The resources may set GoBackBtn's image, so it is reset to the back or close
                    // image that matches _showGoBack.
                    this.ResetGoBackBackgroundImage();
                    resources.ApplyResources(this.Tips, "Tips", cultureInfo);
                    resources.ApplyResources(this.okBtn, "okBtn", cultureInfo);
                    resources.ApplyResources(this.courseNameLabel, "courseNameLabel", cultureInfo);
                    resources.ApplyResources(this.classroomLabel, "classroomLabel", cultureInfo);
                    // The same variable is reused to keep courseNameTb disabled in classroom mode,
                    // where it shows the fixed course name.
                    enableOptionPanel = this.courseNameTb.Enabled;
                    resources.ApplyResources(this.courseNameTb, "courseNameTb", cultureInfo);
                    if (this.courseNameTb.Enabled != enableOptionPanel)
                    {
                        this.courseNameTb.Enabled = enableOptionPanel;
                    }
                    resources.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo", cultureInfo);
                    resources.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo", cultureInfo);
                    this.OptionPanel.ResumeLayout(false);
                    this.OptionPanel.PerformLayout();
                    this.ClassTBBackPanel.ResumeLayout(false);
                    this.ClassTBBackPanel.PerformLayout();
                    this.CourseTBBackPanel.ResumeLayout(false);
                    this.CourseTBBackPanel.PerformLayout();
                    ((ISupportInitialize)this.StampPb).EndInit();
                    this.ConfirmPanel.ResumeLayout(false);
                    this.panel_ServerLogo.ResumeLayout(false);
                    this.panel_ServerLogo.PerformLayout();
                    ((ISupportInitialize)this.pictureBox_ServerLogo).EndInit();
                    base.ResumeLayout(false);
                    base.PerformLayout();

                    if (!string.IsNullOrEmpty(txtCourseName))
                    {
                        this.courseNameTb.Text = txtCourseName;
                    }
                    if (!string.IsNullOrEmpty(txtClassName))
                    {
                        this.classNameTb.Text = txtClassName;
                    }

                    // Set after all resources are applied, so the product logo overrides any image
                    // the resources gave the picture box.
                    this.pictureBox_ServerLogo.BackgroundImage = Rain.Conf.Config.PRODUCTROUNDLOGO;
                    this.pictureBox_ServerLogo.BackgroundImageLayout = ImageLayout.Zoom;
                }
                catch
                {

                }
            }));
        }

        /// <summary>
        /// Localizes first, then subscribes, so later culture changes also reach this control until
        /// the chooser's FormClosed removes the handler.
        /// </summary>
        private void NewCourse_Load(object sender, EventArgs e)
        {
            this.ApplyResources();
            ResourcesManager.CultureChanged += new EventHandler(this.ResourcesManager_CultureChanged);
            this.form.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
        }

        private void ResourcesManager_CultureChanged(object sender, EventArgs e)
        {
            this.ApplyResources();
        }

        /// <summary>
        /// Chooses the classroom or course "name exists" format by mode; a null _newName formats as
        /// empty text.
        /// </summary>
        private void ResetExistedTips()
        {
            if (this.AddClassroom)
            {
                this.TipsLabel_Existed.Text = string.Format(global::RainData.Properties.Resources.String_LESSONCLASSROOM_WARNINGMSG_CLASSROOMNAMEEXISTSFORMAT, this._newName);
            }
            else
            {
                this.TipsLabel_Existed.Text = string.Format(global::RainData.Properties.Resources.String_LESSONCLASSROOM_WARNINGMSG_COURSENAMEEXISTSFORMAT, this._newName);
            }
        }

        /// <summary>
        /// Brings the control into one of two modes and clears all earlier state: enabled options,
        /// hidden confirmation, no pending name, empty name list and empty classroom box.
        /// </summary>
        public void SetDataSource(object source)
        {
            this.OptionPanel.Enabled = true;
            this.ConfirmPanel.Visible = false;
            this._newName = null;
            this._existedNames.Clear();
            bool showGoBack = false;
            // An exact type test, so a subclass of _Course falls through to course mode.
            if ((source != null) && (source.GetType() == typeof(_Course)))
            {
                this.course = source as _Course;
                this.AddClassroom = true;
                this.courseNameTb.Text = this.course.Name;
                this.courseNameTb.Enabled = false;
                // Each name is added inside its own try, so an entry that throws is skipped
                // without stopping the loop; null entries are skipped too.
                try
                {
                    if ((this.course.Classrooms != null) && (this.course.Classrooms.Count > 0))
                    {
                        foreach (_Classroom room in this.course.Classrooms)
                        {
                            try
                            {
                                if (room != null)
                                {
                                    this._existedNames.Add(room.Name);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
                // Pre-formats the warning while _newName is still null; NewCourse_Click formats it
                // again once a name exists.
                this.TipsLabel_Existed.Text = string.Format(global::RainData.Properties.Resources.String_LESSONCLASSROOM_WARNINGMSG_CLASSROOMNAMEEXISTSFORMAT, this._newName);
            }
            else
            {
                this.AddClassroom = false;
                this.courseNameTb.Text = string.Empty;
                this.courseNameTb.Enabled = true;
                // Only a _MyCourse with at least one course counts as having a list to go back to;
                // a null source, another type or an empty list sets the local showGoBack to true.
                if ((source != null) && (source is _MyCourse))
                {
                    _MyCourse myCourse = source as _MyCourse;
                    if (((myCourse != null) && (myCourse.Courses != null)) && (myCourse.Courses.Count > 0))
                    {
                        try
                        {
                            foreach (_Course course in myCourse.Courses)
                            {
                                try
                                {

                                    if (course != null)
                                    {
                                        this._existedNames.Add(course.Name);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        showGoBack = true;
                    }
                }
                else
                {
                    showGoBack = true;
                }
                this.TipsLabel_Existed.Text = string.Format(global::RainData.Properties.Resources.String_LESSONCLASSROOM_WARNINGMSG_COURSENAMEEXISTSFORMAT, this._newName);
            }
            this.classNameTb.Text = string.Empty;
            // Afterwards _showGoBack is always the inverse of the local flag: a course list or
            // classroom mode gives back images, and no list gives close images. The image is only
            // redrawn when the value actually flips.
            if (this._showGoBack == showGoBack)
            {
                this._showGoBack = !showGoBack;
                this.ResetGoBackBackgroundImage();
            }
        }

        /// <summary>
        /// Reads both names on the UI thread before the worker starts, because the text boxes must
        /// not be read from the worker thread. The thread is a background thread, so it does not
        /// keep the process alive.
        /// </summary>
        private void AddCourseAndClassroom()
        {
            string courseName = this.courseNameTb.Text;
            string classroomName = this.classNameTb.Text;
            new Thread(() =>
            {
                try
                {
                    Rain.Data.CallRet postRet = null;
                    if (this.RequestNewCourseAction != null)
                    {
                        postRet = this.RequestNewCourseAction(courseName, classroomName);
                    }
                    // If the chooser began closing during the request, the result is dropped
                    // without touching the UI.
                    if (form.CloseRequested)
                    {
                        return;
                    }
                    base.Invoke(new MethodInvoker(() =>
                    {
                        bool error = false;
                        // A null result (no handler, or the handler returned null) and a result
                        // that is not OK both end in the generic communication-failure message.
                        if (((postRet == null) || !postRet.OK))
                        {
                            error = true;
                        }
                        else
                        {
                            try
                            {
                                NewClassroomRet ret = new NewClassroomRet();
                                // The response JSON fills NewClassroomRet; if the JSON is
                                // malformed or data is missing, the exception lands in the catch
                                // below and the generic error is shown.
                                JsonConvert.PopulateObject(postRet.Response, ret);
                                if (ret.OK)
                                {
                                    // Builds a fresh course holding just the new classroom, from
                                    // the server's CourseId and Id and the names as they were read
                                    // before the request.
                                    _Course newCourse = new _Course(ret.data.CourseId, courseName);
                                    _Classroom classroom = new _Classroom(ret.data.Id, classroomName);
                                    newCourse.Classrooms = new List<_Classroom>();
                                    newCourse.Classrooms.Add(classroom);
                                    if (this.form.ContentAction != null)
                                    {
                                        // ContentAction(CLASSROOM_LIST, course) passes the
                                        // created item to the chooser. Goback_Click sends null
                                        // through the same call.
                                        this.form.ContentAction(ClassroomChooser.CLASSROOM_LIST, newCourse);
                                    }
                                }
                                else
                                {
                                    // The server's own message is shown, and the options are
                                    // enabled again so the user can edit and retry; on success
                                    // they stay disabled while the chooser changes view.
                                    MessageBoxManager.Show_InvokeRequired(this, ret.msg, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                    this.OptionPanel.Enabled = true;
                                }
                            }
                            catch
                            {
                                error = true;
                            }
                        }
                        if (error)
                        {
                            MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_GENERAL, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            this.OptionPanel.Enabled = true;
                        }
                    }));
                }
                catch
                {

                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Works like AddCourseAndClassroom but needs classroom mode, since it reads this.course.ID
        /// on the worker thread.
        /// </summary>
        private void AddClassroomOnly()
        {
            string classroomName = this.classNameTb.Text;
            new Thread(() =>
            {
                try
                {
                    Rain.Data.CallRet postRet = null;
                    if (this.RequestNewClassroomAction != null)
                    {
                        postRet = this.RequestNewClassroomAction(this.course.ID, classroomName);
                    }
                    if (form.CloseRequested)
                    {
                        return;
                    }
                    base.Invoke(new MethodInvoker(() =>
                    {
                        bool error = false;
                        if (((postRet == null) || !postRet.OK))
                        {
                            error = true;
                        }
                        else if ((postRet != null) && (postRet.StatusCode == HttpStatusCode.Forbidden))
                        {
                            MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_LESSONCLASSROOM_ERRORMSG_403_TANEWCLASSROOM, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            this.OptionPanel.Enabled = true;
                        }
                        else
                        {
                            try
                            {
                                NewClassroomRet ret = new NewClassroomRet();
                                JsonConvert.PopulateObject(postRet.Response, ret);
                                if (ret.OK)
                                {
                                    // The new classroom goes to the front of the existing course's
                                    // list and becomes its current classroom. The same course
                                    // object is then handed back, so the chooser sees the change.
                                    _Classroom classroom = new _Classroom(ret.data.Id, classroomName);
                                    if (this.course.Classrooms == null)
                                    {
                                        this.course.Classrooms = new List<_Classroom>();
                                    }
                                    this.course.Classrooms.Insert(0, classroom);
                                    this.course.CurrentClassroom = classroom;
                                    if (this.form.ContentAction != null)
                                    {
                                        this.form.ContentAction(ClassroomChooser.CLASSROOM_LIST, this.course);
                                    }
                                }
                                else
                                {
                                    MessageBoxManager.Show_InvokeRequired(this, ret.msg, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                    this.OptionPanel.Enabled = true;
                                }
                            }
                            catch
                            {
                                error = true;
                            }
                        }
                        if (error)
                        {
                            MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_GENERAL, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            this.OptionPanel.Enabled = true;
                        }
                    }));
                }
                catch
                {

                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Checks in a fixed order: course name present, course name length, classroom name
        /// present, classroom name length. The first failure shows a message, focuses its box and
        /// stops. In classroom mode the course box holds the fixed course name, so it passes these
        /// checks too.
        /// </summary>
        private void NewCourse_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.courseNameTb.Text))
            {
                MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_NEW_COURSENAMEMISSED, global::RainData.Properties.Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.courseNameTb.Focus();
            }
            else
            {
                // Measures CalcNameString(...).Base instead of the raw text when that call
                // succeeds; if it throws, the raw text is measured.
                string txtForCheckBytesNumber = null;
                try
                {
					txtForCheckBytesNumber = StringUtils.CalcNameString(this.courseNameTb.Text).Base;
                }
                catch
                {
                    txtForCheckBytesNumber = this.courseNameTb.Text;
                }
                try
                {
                    // Ellipsizing to a budget of 100 minus the ellipsis length leaves a name
                    // unchanged only when it already fits. Any difference means the name is too
                    // long; if the check itself throws, the name is accepted.
                    if (txtForCheckBytesNumber != StringUtils.GetString_CharacterEllipsis(txtForCheckBytesNumber, 100 - StringUtils.EllipsisStr.Length))
                    {
                        MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_LESSONCLASSROOM_ERRORMSG_COURSENAMELIMIT, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        this.courseNameTb.Focus();
                        return;
                    }
                }
                catch
                {

                }
                if (string.IsNullOrEmpty(this.classNameTb.Text))
                {
                    MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_NEW_CLASSROOMMISSED, global::RainData.Properties.Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    this.classNameTb.Focus();
                }
                else
                {
                    string txtForCheckBytesNumber2 = null;
                    try
                    {
						txtForCheckBytesNumber2 = StringUtils.CalcNameString(this.classNameTb.Text).Base;
                    }
                    catch
                    {
                        txtForCheckBytesNumber2 = this.classNameTb.Text;
                    }
                    try
                    {
                        if (txtForCheckBytesNumber2 != StringUtils.GetString_CharacterEllipsis(txtForCheckBytesNumber2, 100 - StringUtils.EllipsisStr.Length))
                        {
                            MessageBoxManager.Show_InvokeRequired(this, global::RainData.Properties.Resources.String_LESSONCLASSROOM_ERRORMSG_CLASSROOMNAMELIMIT, global::RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            this.classNameTb.Focus();
                            return;
                        }
                    }
                    catch
                    {

                    }
                    // Disabled before sending or confirming, so the OK button cannot start a
                    // second request; only the failure paths and Cancel enable it again.
                    this.OptionPanel.Enabled = false;
                    bool needTransfer = false;
                    // The classroom name is checked in classroom mode and the course name
                    // otherwise. When GetName sets needTransfer, the confirmation panel shows the
                    // existed-name warning with the returned name and nothing is sent until the
                    // user chooses.
                    this._newName = StringUtils.GetName(this.AddClassroom ? this.classNameTb.Text : this.courseNameTb.Text, this._existedNames, ref needTransfer);
                    if (needTransfer)
                    {
                        this.ResetExistedTips();
                        this.ConfirmPanel.Visible = true;
                    }
                    else
                    {
                        if (this.AddClassroom)
                        {
                            this.AddClassroomOnly();
                        }
                        else
                        {
                            this.AddCourseAndClassroom();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends CLASSROOM_LIST with null to the chooser, whether the button currently shows the
        /// back or the close image.
        /// </summary>
        private void Goback_Click(object sender, EventArgs e)
        {
            if (this.form.ContentAction != null)
            {
                this.form.ContentAction(ClassroomChooser.CLASSROOM_LIST, null);
            }
        }

        private void NewCourse_Paint(object sender, PaintEventArgs e)
        {
            // Drawn to Width-1 and Height-1 because a 1-pixel pen rectangle covers one pixel past
            // its width and height; without this the right and bottom edges would fall outside the
            // control.
            using (Pen pen = new Pen(Color.FromArgb(0xff, 0x63, 0x9e, 0xf4), 1f))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private void TBBackPanel_Paint(object sender, PaintEventArgs e)
        {
            // One handler serves both text-box background panels and takes the panel from sender,
            // giving each a gray border that frames its borderless text box.
            Panel panel = sender as Panel;
            using (Pen pen = new Pen(Color.FromArgb(0xff, 0xab, 0xad, 0xad), 1f))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, panel.Width - 1, panel.Height - 1);
            }
        }

        /// <summary>
        /// The hover image follows the same back/close choice as ResetGoBackBackgroundImage, and
        /// MouseLeave restores the normal image.
        /// </summary>
        private void GoBackBtn_MouseEnter(object sender, EventArgs e)
        {
            if (this._showGoBack)
            {
                this.GoBackBtn.BackgroundImage = global::RainData.Properties.Resources.back_dialog_hover;
            }
            else
            {
                this.GoBackBtn.BackgroundImage = global::RainData.Properties.Resources.close_dialog_hover;
            }
        }

        private void GoBackBtn_MouseLeave(object sender, EventArgs e)
        {
            this.ResetGoBackBackgroundImage();
        }

        private void ResetGoBackBackgroundImage()
        {
            if (this._showGoBack)
            {
                this.GoBackBtn.BackgroundImage = global::RainData.Properties.Resources.back_dialog;
            }
            else
            {
                this.GoBackBtn.BackgroundImage = global::RainData.Properties.Resources.close_dialog;
            }
        }

        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            // Moves the chooser only while the left button is held, so hovering never moves the
            // window.
            if (e.Button == MouseButtons.Left)
            {
                this.form.MoveWithMouse();
            }
        }

        private void ControlMouseUp(object sender, MouseEventArgs e)
        {
            this.form.EndDrag();
        }

        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press starts a drag; any other button ends a drag that may still be
            // active.
            if (e.Button == MouseButtons.Left)
            {
                this.form.BeginDrag();
            }
            else
            {
                this.form.EndDrag();
            }
        }

        /// <summary>
        /// Accepts the suggested name. It is written into the box being checked when non-empty, so
        /// the request sends it, and OptionPanel stays disabled from the OK click.
        /// </summary>
        private void ConfirmBtn_NameChanged_Click(object sender, EventArgs e)
        {
            this.ConfirmPanel.Visible = false;
            if (this.AddClassroom)
            {
                if (!string.IsNullOrEmpty(this._newName))
                {
                    this.classNameTb.Text = this._newName;
                }
                this.AddClassroomOnly();
            }
            else
            {
                if (!string.IsNullOrEmpty(this._newName))
                {
                    this.courseNameTb.Text = this._newName;
                }
                this.AddCourseAndClassroom();
            }
        }

        /// <summary>
        /// Drops the pending request, enables the options again and focuses the box whose name
        /// collided, so the user can type another name.
        /// </summary>
        private void CancelBtn_NameChanged_Click(object sender, EventArgs e)
        {
            this.ConfirmPanel.Visible = false;
            this.OptionPanel.Enabled = true;
            if (this.AddClassroom)
            {
                this.classNameTb.Focus();
            }
            else
            {
                this.courseNameTb.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies the default resources, then sets colors and wires events.
        /// ApplyResources later reuses the same resource keys. OptionPanel holds the name fields,
        /// OK button, stamp and Bluetooth tip, while ConfirmPanel holds the rename prompt and both
        /// of its buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Rain.Lesson.NewCourse));
            this.classNameTb = new TextBox();
            this.GoBackBtn = new Button();
            this.Tips = new Label();
            this.okBtn = new Button();
            this.courseNameLabel = new Label();
            this.classroomLabel = new Label();
            this.courseNameTb = new TextBox();
            this.OptionPanel = new Panel();
            this.lblBluetoothTips = new Label();
            this.ClassTBBackPanel = new Panel();
            this.CourseTBBackPanel = new Panel();
            this.StampPb = new PictureBox();
            this.ConfirmPanel = new Panel();
            this.CancelBtn_NameChanged = new Button();
            this.ConfirmBtn_NameChanged = new Button();
            this.TipsLabel_Existed = new Label();
            this.panel_ServerLogo = new Panel();
            this.pictureBox_ServerLogo = new PictureBox();
            this.OptionPanel.SuspendLayout();
            this.ClassTBBackPanel.SuspendLayout();
            this.CourseTBBackPanel.SuspendLayout();
            ((ISupportInitialize)this.StampPb).BeginInit();
            this.ConfirmPanel.SuspendLayout();
            this.panel_ServerLogo.SuspendLayout();
            ((ISupportInitialize)this.pictureBox_ServerLogo).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.classNameTb, "classNameTb");
            this.classNameTb.BackColor = Color.White;
            this.classNameTb.BorderStyle = BorderStyle.None;
            this.classNameTb.ForeColor = Color.FromArgb(0x33, 0x33, 0x33);
            this.classNameTb.Name = "classNameTb";
            resources.ApplyResources(this.GoBackBtn, "GoBackBtn");
            this.GoBackBtn.BackColor = Color.Transparent;
            this.GoBackBtn.FlatAppearance.BorderColor = Color.Black;
            this.GoBackBtn.FlatAppearance.BorderSize = 0;
            this.GoBackBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.GoBackBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.GoBackBtn.Name = "GoBackBtn";
            this.GoBackBtn.UseVisualStyleBackColor = false;
            this.GoBackBtn.Click += new EventHandler(this.Goback_Click);
            this.GoBackBtn.MouseEnter += new EventHandler(this.GoBackBtn_MouseEnter);
            this.GoBackBtn.MouseLeave += new EventHandler(this.GoBackBtn_MouseLeave);
            resources.ApplyResources(this.Tips, "Tips");
            this.Tips.ForeColor = Color.FromArgb(0x33, 0x33, 0x33);
            this.Tips.Name = "Tips";
            resources.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.BackColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.okBtn.FlatAppearance.BorderColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.okBtn.ForeColor = Color.White;
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = false;
            this.okBtn.Click += new EventHandler(this.NewCourse_Click);
            resources.ApplyResources(this.courseNameLabel, "courseNameLabel");
            this.courseNameLabel.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.courseNameLabel.Name = "courseNameLabel";
            resources.ApplyResources(this.classroomLabel, "classroomLabel");
            this.classroomLabel.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.classroomLabel.Name = "classroomLabel";
            resources.ApplyResources(this.courseNameTb, "courseNameTb");
            this.courseNameTb.BackColor = Color.White;
            this.courseNameTb.BorderStyle = BorderStyle.None;
            this.courseNameTb.ForeColor = Color.FromArgb(0x33, 0x33, 0x33);
            this.courseNameTb.Name = "courseNameTb";
            resources.ApplyResources(this.OptionPanel, "OptionPanel");
            this.OptionPanel.BackColor = Color.FromArgb(0xf8, 0xf8, 0xf8);
            this.OptionPanel.Controls.Add(this.lblBluetoothTips);
            this.OptionPanel.Controls.Add(this.ClassTBBackPanel);
            this.OptionPanel.Controls.Add(this.CourseTBBackPanel);
            this.OptionPanel.Controls.Add(this.courseNameLabel);
            this.OptionPanel.Controls.Add(this.classroomLabel);
            this.OptionPanel.Controls.Add(this.okBtn);
            this.OptionPanel.Controls.Add(this.StampPb);
            this.OptionPanel.Name = "OptionPanel";
            resources.ApplyResources(this.lblBluetoothTips, "lblBluetoothTips");
            this.lblBluetoothTips.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.lblBluetoothTips.Name = "lblBluetoothTips";
            resources.ApplyResources(this.ClassTBBackPanel, "ClassTBBackPanel");
            this.ClassTBBackPanel.BackColor = Color.White;
            this.ClassTBBackPanel.Controls.Add(this.classNameTb);
            this.ClassTBBackPanel.Name = "ClassTBBackPanel";
            this.ClassTBBackPanel.Paint += new PaintEventHandler(this.TBBackPanel_Paint);
            resources.ApplyResources(this.CourseTBBackPanel, "CourseTBBackPanel");
            this.CourseTBBackPanel.BackColor = Color.White;
            this.CourseTBBackPanel.Controls.Add(this.courseNameTb);
            this.CourseTBBackPanel.Name = "CourseTBBackPanel";
            this.CourseTBBackPanel.Paint += new PaintEventHandler(this.TBBackPanel_Paint);
            resources.ApplyResources(this.StampPb, "StampPb");
            this.StampPb.Name = "StampPb";
            this.StampPb.TabStop = false;
            resources.ApplyResources(this.ConfirmPanel, "ConfirmPanel");
            this.ConfirmPanel.BackColor = Color.FromArgb(0xf8, 0xf8, 0xf8);
            this.ConfirmPanel.Controls.Add(this.CancelBtn_NameChanged);
            this.ConfirmPanel.Controls.Add(this.ConfirmBtn_NameChanged);
            this.ConfirmPanel.Controls.Add(this.TipsLabel_Existed);
            this.ConfirmPanel.Name = "ConfirmPanel";
            resources.ApplyResources(this.CancelBtn_NameChanged, "CancelBtn_NameChanged");
            this.CancelBtn_NameChanged.BackColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.CancelBtn_NameChanged.FlatAppearance.BorderColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.CancelBtn_NameChanged.ForeColor = Color.White;
            this.CancelBtn_NameChanged.Name = "CancelBtn_NameChanged";
            this.CancelBtn_NameChanged.UseVisualStyleBackColor = false;
            this.CancelBtn_NameChanged.Click += new EventHandler(this.CancelBtn_NameChanged_Click);
            resources.ApplyResources(this.ConfirmBtn_NameChanged, "ConfirmBtn_NameChanged");
            this.ConfirmBtn_NameChanged.BackColor = Color.White;
            this.ConfirmBtn_NameChanged.FlatAppearance.BorderColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.ConfirmBtn_NameChanged.ForeColor = Color.FromArgb(0x63, 0x9e, 0xf4);
            this.ConfirmBtn_NameChanged.Name = "ConfirmBtn_NameChanged";
            this.ConfirmBtn_NameChanged.UseVisualStyleBackColor = false;
            this.ConfirmBtn_NameChanged.Click += new EventHandler(this.ConfirmBtn_NameChanged_Click);
            resources.ApplyResources(this.TipsLabel_Existed, "TipsLabel_Existed");
            this.TipsLabel_Existed.ForeColor = Color.FromArgb(0xf8, 0x4f, 0x41);
            this.TipsLabel_Existed.Name = "TipsLabel_Existed";
            resources.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo");
            this.panel_ServerLogo.Controls.Add(this.pictureBox_ServerLogo);
            this.panel_ServerLogo.Name = "panel_ServerLogo";
            resources.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo");
            this.pictureBox_ServerLogo.Name = "pictureBox_ServerLogo";
            this.pictureBox_ServerLogo.TabStop = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel_ServerLogo);
            this.Controls.Add(this.GoBackBtn);
            this.Controls.Add(this.Tips);
            this.Controls.Add(this.ConfirmPanel);
            this.Controls.Add(this.OptionPanel);
            this.Name = "NewCourse";
            base.Load += new EventHandler(this.NewCourse_Load);
            this.Paint += new PaintEventHandler(this.NewCourse_Paint);
            this.OptionPanel.ResumeLayout(false);
            this.OptionPanel.PerformLayout();
            this.ClassTBBackPanel.ResumeLayout(false);
            this.ClassTBBackPanel.PerformLayout();
            this.CourseTBBackPanel.ResumeLayout(false);
            this.CourseTBBackPanel.PerformLayout();
            ((ISupportInitialize)this.StampPb).EndInit();
            this.ConfirmPanel.ResumeLayout(false);
            this.panel_ServerLogo.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox_ServerLogo).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
