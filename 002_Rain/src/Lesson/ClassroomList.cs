/*
 * Runs the lesson-start page of the ClassroomChooser dialog. It fetches the user's courses on a
 * background thread through RequestClassroomListAction and binds them to two owner-drawn combo
 * boxes, course first and its classrooms second. It starts a lesson through RequestNewLessonAction
 * once OK passes its checks, and the host reads the outcome from its DialogResult and from
 * ActivingLesson. Changing the course or classroom clears and refills cloneClasses, and the tree
 * panel lets the user pick up to _maxCount more classrooms to clone the lesson into. Worker
 * threads reach the controls only through Invoke and are aborted when the host closes, while a
 * culture change reapplies resources but keeps what the user has entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Rain.Data;
using Rain.Data.Lesson;
using Rain.Conf;
using Rain.Definations;
using Newtonsoft.Json.Linq;

using Newtonsoft.Json;
using System.Drawing.Imaging;

namespace Rain.Lesson
{
    public partial class ClassroomList : UserControl, IDataSource
    {
        /// <summary>
        /// Extra pixels that ResetCourseBoxDropDownWidth adds when the drop-down list will need a
        /// scroll bar, in place of the 10 px used otherwise.
        /// </summary>
        private const int SCROLLBARSPACE = 25;
        #region Private Fields

        /// <summary>
        /// Host dialog passed to the constructor, used for logging, closing through DialogResult,
        /// window dragging, CloseRequested checks and page switching through ContentAction.
        /// </summary>
        private ClassroomChooser form;
        /// <summary>
        /// Result of the last successful course list request, null until the Invoke block in
        /// GetClassroomList fills it; SetCourseData reorders its Courses list in place, so the
        /// course box's order follows this list.
        /// </summary>
        private _MyCourse myCourse;
        /// <summary>
        /// One-element list whose placeholder classroom has a null ID; bound when there are no real
        /// classrooms, so SelectedValue stays null and okBtn_Click refuses to start with it
        /// selected.
        /// </summary>
        private List<_Classroom> nullClassroom;
        /// <summary>
        /// Course whose classrooms are bound right now; set by refreshClassroomList and read when
        /// the clone tree is opened and built.
        /// </summary>
        private _Course curCourse;
        /// <summary>
        /// ID of the selected classroom; written by both classroom box events and again by
        /// StartLesson, and the clone tree locks the node with this ID.
        /// </summary>
        private string classroomID;
        /// <summary>
        /// Becomes true when any loaded course is Pro and has a logo URL; ResetCloneHelpUI shows
        /// the help icon only while this is set.
        /// </summary>
        private bool isPro = false;
        private string lessonTitle;
        /// <summary>
        /// Lesson built from a successful start response; reset to null at each start attempt and
        /// exposed through ActivingLesson.
        /// </summary>
        private RainLessonBase _activingLesson;

        /// <summary>
        /// Kept so Form_FormClosing can abort whichever of these is still alive.
        /// </summary>
        private System.Threading.Thread _getClassroomListThread;
        private System.Threading.Thread _startLessonThread;
        private System.Threading.Thread _downloadLogoThread;

        /// <summary>
        /// Classroom IDs picked as clone targets and sent with the new lesson request; any change
        /// of course binding or classroom binding clears it, and the tree's Return link replaces
        /// it.
        /// </summary>
        private List<string> cloneClasses = new List<string>();
        /// <summary>
        /// Type string from the last valid permission reply; when it is "pro", the clone tree
        /// leaves out every course without a university logo URL.
        /// </summary>
        private string _clonePermType = null;

        private const int ControlMargin = 5;
        private const int ControlMargin_Left = 20;

        /// <summary>
        /// Tree node of the current classroom: it starts checked and gray, stays checked, and no
        /// count or collected list includes it.
        /// </summary>
        private TreeNode _disabledNode;
        /// <summary>
        /// False while the checked-leaf count is at _maxCount; BeforeCheck then refuses to check
        /// further classroom leaves.
        /// </summary>
        bool _cloneTreeCanCheck = true;

        /// <summary>
        /// Largest number of clone target classrooms the tree allows, not counting the current
        /// classroom.
        /// </summary>
        private const int _maxCount = 3;

        #endregion

        #region Public Fields
        /// <summary>
        /// Returns the raw bytes for a logo URL; DownloadLogos reaches it through GetPicData.
        /// </summary>
        internal event ClassroomChooser.DownloadDataHandler GetPicDataAction;

        /// <summary>
        /// Supplies the title put into titleTextBox when the host loads.
        /// </summary>
        internal event ClassroomChooser.GetStringHandler GetDefaultTitleAction;

        /// <summary>
        /// Performs the course list request on the worker thread; an OK result carries JSON that is
        /// read into CoursesRet.
        /// </summary>
        internal event ClassroomChooser.JsonPostHandler RequestClassroomListAction;

        /// <summary>
        /// Receives classroom ID, title, a clone flag (1 when cloneClasses is non-empty, else 0)
        /// and the clone list.
        /// </summary>
        internal event ClassroomChooser.RequestNewLessonHandler RequestNewLessonAction;

        /// <summary>
        /// Asked before a start request; if no handler is attached the network is taken as
        /// available.
        /// </summary>
        internal event ClassroomChooser.GetBoolHandler IsNetworkOKAction;

        /// <summary>
        /// Returns the permission reply for a classroom ID, JSON whose Status is read as a number
        /// and whose Data holds Valid, Msg and Type.
        /// </summary>
        internal event ClassroomChooser.CheckPermissionHandler CheckPermissionAction;

        #endregion

        /// <summary>
        /// Remembered clone targets per classroom, set from outside through SetCloneData; while it
        /// is null nothing gets prefilled.
        /// </summary>
        private CloneData cloneData;

        /// <summary>
        /// The course list is not fetched here but in ClassroomList_Load, once the control is
        /// loaded and its handle exists for Invoke.
        /// </summary>
        public ClassroomList(ClassroomChooser cc)
        {
            InitializeComponent();
            this.form = cc;

            // The Bluetooth tip follows the host's Bluetooth flag and is fixed from here on.
            this.lblBluetoothTips.Visible = cc.Bluetooth;

            
            // Placeholder text comes from resources; ApplyResources swaps element 0 when the
            // culture changes.
            this.nullClassroom = new List<_Classroom>();
            _Classroom empty = new _Classroom(null, RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_CLASSROOMPLACEHOLDER);
            this.nullClassroom.Add(empty);


            // Host events: Load fills the default title, FormClosing aborts worker threads.
            form.Load += this.Form_Load;
            form.FormClosing += this.Form_FormClosing;

            // Pressing the left button begins dragging the host window, moving with it held moves
            // the window, and any release ends the drag.
            this.MouseDown += ControlMouseDown;
            this.MouseUp += ControlMouseUp;
            this.MouseMove += ControlMouseMove;

            // For these config values the stamp picture stays empty; every other configuration
            // shows the Stamp resource.
            if (Config.CONFIG_INDEX == 4 || Config.CONFIG_INDEX == 10 || (Config.CONFIG_INDEX == 0 && FuncStatus.SwitchRain))
            {
                StampPb.Image = null;
            }
            else
            {
                StampPb.Image = Rain.CResources.Stamp;
            }

            // These four controls stay hidden for good when cloning is unsupported, because
            // ApplyResources puts back their Visible values after each reload.
            if (!FuncStatus.IsCloneClassesSupported)
            {
                lblSelectedClassCount.Visible = false;
                label_SelectCloneClassesBtn.Visible = false;
                CloneHelpPicBox.Visible = false;
                CloneHelpPanel.Visible = false;
            }
            // AddCloneClassTreeView detaches both handlers while it fills the tree and reattaches
            // them in its finally block.
            CloneClassTreeView.AfterCheck += CloneClassTreeView_AfterCheck;
            CloneClassTreeView.BeforeCheck += CloneClassTreeView_BeforeCheck;



            this._clonePermType = null;
            this.isPro = false;
        }

        #region
        /// <summary>
        /// Reloads every control's localized resources for the current culture while keeping the
        /// user's state. A call from a worker thread runs again on the UI thread through Invoke,
        /// and any exception leaves the controls as they were at that point.
        /// </summary>
        internal void ApplyResources()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.ApplyResources();
                    }));

                    return;
                }

                // Resources are read for ResourcesManager.CurrentResourcesCulture rather than the
                // thread's culture.
                System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(ClassroomList));
                System.Globalization.CultureInfo cultureInfo = ResourcesManager.CurrentResourcesCulture;

                // Layout is suspended on the same controls as in the designer code and resumed in
                // the same order at the end, so the many property changes produce one layout pass.
                OptionPanel.SuspendLayout();
                ((ISupportInitialize)this.CloneHelpPicBox).BeginInit();
                this.CloneHelpPanel.SuspendLayout();
                this.TitleTBBackPanel.SuspendLayout();
                this.ClassTBBackPanel.SuspendLayout();
                this.CourseTBBackPanel.SuspendLayout();
                ((ISupportInitialize)this.StampPb).BeginInit();
                this.panel_SelectCloneClasses.SuspendLayout();
                this.panel1_SelectCloneClassrooms.SuspendLayout();
                this.panel2_SelectCloneClassrooms.SuspendLayout();
                this.panel_CloneClassroomsScroll.SuspendLayout();
                this.panel_CloneClassroomsReturn.SuspendLayout();
                this.panel_ServerLogo.SuspendLayout();
                ((ISupportInitialize)this.pictureBox_ServerLogo).BeginInit();
                this.SuspendLayout();

                // Indices are saved only while the course box has items; -1 means no selection to
                // restore, and the rebinding further down is skipped.
                int courseInd = -1;
                int classInd = -1;
                if (this.courseBox.Items.Count > 0)
                {
                    courseInd = this.courseBox.SelectedIndex;
                    classInd = this.classroomBox.SelectedIndex;
                }

                // ApplyResources can overwrite checked state, text and Enabled from the resource
                // file, so the user's values are saved first.
                bool checkboxValue = this.F5checkBox.Checked;
                string title = this.titleTextBox.Text;
                bool okButtonEnabled = this.okBtn.Enabled;

                bool optionPanelEnabled = this.OptionPanel.Enabled;
                bool addClassroomButtonVisible = this.AddClassroomButton.Visible;

                manager.ApplyResources(this.courseLabel, "courseLabel", cultureInfo);
                manager.ApplyResources(this.classroomLabel, "classroomLabel", cultureInfo);
                manager.ApplyResources(this.courseBox, "courseBox", cultureInfo);
                manager.ApplyResources(this.classroomBox, "classroomBox", cultureInfo);
                manager.ApplyResources(this.Tips, "Tips", cultureInfo);
                manager.ApplyResources(this.okBtn, "okBtn", cultureInfo);
                manager.ApplyResources(this.titleLabel, "titleLabel", cultureInfo);
                manager.ApplyResources(this.titleTextBox, "titleTextBox", cultureInfo);
                manager.ApplyResources(this.OptionPanel, "OptionPanel", cultureInfo);
                // Resources may hold a Visible value, so visibility is saved and restored around
                // each of these controls to keep what the constructor hid.
                bool lblSelectedClassCountVisible = this.lblSelectedClassCount.Visible;
                manager.ApplyResources(this.lblSelectedClassCount, "lblSelectedClassCount", cultureInfo);
                this.lblSelectedClassCount.Visible = lblSelectedClassCountVisible;
                bool labelSelectCloneClassesBtnVisible = this.label_SelectCloneClassesBtn.Visible;
                manager.ApplyResources(this.label_SelectCloneClassesBtn, "label_SelectCloneClassesBtn", cultureInfo);
                this.label_SelectCloneClassesBtn.Visible = labelSelectCloneClassesBtnVisible;
                manager.ApplyResources(this.TitleTBBackPanel, "TitleTBBackPanel", cultureInfo);
                manager.ApplyResources(this.ClassTBBackPanel, "ClassTBBackPanel", cultureInfo);
                manager.ApplyResources(this.CourseTBBackPanel, "CourseTBBackPanel", cultureInfo);
                manager.ApplyResources(this.AddCourseButton, "AddCourseButton", cultureInfo);
                manager.ApplyResources(this.AddClassroomButton, "AddClassroomButton", cultureInfo);
                manager.ApplyResources(this.F5checkBox, "F5checkBox", cultureInfo);
                manager.ApplyResources(this.StampPb, "StampPb", cultureInfo);
                manager.ApplyResources(this.lblBluetoothTips, "lblBluetoothTips", cultureInfo);
                manager.ApplyResources(this.cancelBtn, "cancelBtn", cultureInfo);
                // Put back after resources load, so the close button still ends the dialog with
                // Cancel.
                cancelBtn.DialogResult = DialogResult.Cancel;
                manager.ApplyResources(this.panel_SelectCloneClasses, "panel_SelectCloneClasses", cultureInfo);
                manager.ApplyResources(this.label_SelectCloneClassesTitle, "label_SelectCloneClassesTitle", cultureInfo);
                manager.ApplyResources(this.label_SelectCloneClassesSubtitle, "label_SelectCloneClassesSubtitle", cultureInfo);
                bool cloneHelpPicBox = this.CloneHelpPicBox.Visible;
                manager.ApplyResources(this.CloneHelpPicBox, "CloneHelpPicBox", cultureInfo);
                this.CloneHelpPicBox.Visible = cloneHelpPicBox;
                manager.ApplyResources(this.CloneHelpPanel, "CloneHelpPanel", cultureInfo);
                manager.ApplyResources(this.CloneHelpLabel, "CloneHelpLabel", cultureInfo);
                manager.ApplyResources(this.panel1_SelectCloneClassrooms, "panel1_SelectCloneClassrooms", cultureInfo);
                manager.ApplyResources(this.panel2_SelectCloneClassrooms, "panel2_SelectCloneClassrooms", cultureInfo);
                manager.ApplyResources(this.panel_CloneClassroomsScroll, "panel_CloneClassroomsScroll", cultureInfo);
                manager.ApplyResources(this.CloneClassTreeView, "CloneClassTreeView", cultureInfo);
                manager.ApplyResources(this.panel_CloneClassroomsList, "panel_CloneClassroomsList", cultureInfo);
                manager.ApplyResources(this.panel_CloneClassroomsReturn, "panel_CloneClassroomsReturn", cultureInfo);
                manager.ApplyResources(this.label_CloneClassroomReturn, "label_CloneClassroomReturn", cultureInfo);
                manager.ApplyResources(this.panel_ServerLogo, "panel_ServerLogo", cultureInfo);
                manager.ApplyResources(this.pictureBox_ServerLogo, "pictureBox_ServerLogo", cultureInfo);
                manager.ApplyResources(this, "$this", cultureInfo);

                // A new placeholder carries the text of the new culture; it replaces element 0 of
                // the same list object that may already be bound.
                this.nullClassroom[0] = new _Classroom(null, RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_CLASSROOMPLACEHOLDER);

                // Each saved value is written back only when the reload changed it, avoiding
                // needless change events.
                if (this.OptionPanel.Enabled != optionPanelEnabled)
                {
                    this.OptionPanel.Enabled = optionPanelEnabled;
                }

                if (this.AddClassroomButton.Visible != addClassroomButtonVisible)
                {
                    this.AddClassroomButton.Visible = addClassroomButtonVisible;
                }

                if (this.F5checkBox.Checked != checkboxValue)
                {
                    this.F5checkBox.Checked = checkboxValue;
                }

                // An empty saved title is not written back, leaving whatever the resources gave.
                if (!string.IsNullOrEmpty(title))
                {
                    this.titleTextBox.Text = title;
                }

                if (this.okBtn.Enabled != okButtonEnabled)
                {
                    this.okBtn.Enabled = okButtonEnabled;
                }

                // Tips follows the state: OK enabled shows the chooser text, OK disabled with a
                // live start thread shows the starting text, anything else keeps the reloaded
                // text.
                if (this.okBtn.Enabled)
                {
                    this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_CLASSROOMCHOOSER;
                }
                else if (this._startLessonThread != null && this._startLessonThread.IsAlive)
                {
                    this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_STARTLESSON;
                }

                // Rebinding raises courseBox events that run refreshClassroomList, which rebinds
                // classrooms and clears cloneClasses, so the saved classroom index is applied
                // after the course index; for example saved indices 2 and 1 select course 2,
                // rebuild its classrooms, then select classroom 1.
                if (courseInd >= 0)
                {
                    if (this.myCourse != null && this.myCourse.Courses != null && this.myCourse.Courses.Count > 0)
                    {
                        this.courseBox.DataSource = this.myCourse.Courses;
                    }
                    else
                    {
                        // With no courses loaded, the course box shows the classroom placeholder
                        // instead.
                        this.courseBox.DataSource = this.nullClassroom;
                    }

                    this.courseBox.DisplayMember = "Name";
                    this.courseBox.ValueMember = "ID";

                    this.courseBox.SelectedIndex = courseInd;
                    this.classroomBox.SelectedIndex = classInd;
                }


                this.OptionPanel.ResumeLayout(false);
                this.OptionPanel.PerformLayout();
                ((ISupportInitialize)this.CloneHelpPicBox).EndInit();
                this.CloneHelpPanel.ResumeLayout(false);
                this.TitleTBBackPanel.ResumeLayout(false);
                this.TitleTBBackPanel.PerformLayout();
                this.ClassTBBackPanel.ResumeLayout(false);
                this.CourseTBBackPanel.ResumeLayout(false);
                ((ISupportInitialize)this.StampPb).EndInit();
                this.panel_SelectCloneClasses.ResumeLayout(false);
                this.panel_SelectCloneClasses.PerformLayout();
                this.panel1_SelectCloneClassrooms.ResumeLayout(false);
                this.panel2_SelectCloneClassrooms.ResumeLayout(false);
                this.panel_CloneClassroomsScroll.ResumeLayout(false);
                this.panel_CloneClassroomsReturn.ResumeLayout(false);
                this.panel_CloneClassroomsReturn.PerformLayout();
                this.panel_ServerLogo.ResumeLayout(false);
                this.panel_ServerLogo.PerformLayout();
                ((ISupportInitialize)this.pictureBox_ServerLogo).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

                // The clone panel is always closed after a reload, and the count label and help
                // icon are placed again for the new text widths.
                this.panel_SelectCloneClasses.Visible = false;
                ResetSelectedClassCountLabel();

                // Logo image is reset from config in Zoom layout, so it scales inside the picture
                // box.
                this.pictureBox_ServerLogo.BackgroundImage = Config.PRODUCTROUNDLOGO;
                this.pictureBox_ServerLogo.BackgroundImageLayout = ImageLayout.Zoom;
            }
            catch
            {

            }
        }
        #endregion

        #region
        /// <summary>
        /// Aborts each worker still running and drops its reference; DownloadLogos catches
        /// ThreadAbortException to end quietly.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._getClassroomListThread != null && this._getClassroomListThread.IsAlive)
            {
                this._getClassroomListThread.Abort();
                this._getClassroomListThread = null;
            }

            if (this._startLessonThread != null && this._startLessonThread.IsAlive)
            {
                this._startLessonThread.Abort();
                this._startLessonThread = null;
            }

            if (this._downloadLogoThread != null && this._downloadLogoThread.IsAlive)
            {
                this._downloadLogoThread.Abort();
                this._downloadLogoThread = null;
            }


        }

        /// <summary>
        /// A null or empty default title leaves the text box as it is; any exception from the
        /// handler is ignored.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                string title = GetDefaultTitle();

                if (!string.IsNullOrEmpty(title))
                {
                    this.titleTextBox.Text = title;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when the host attached no handler.
        /// </summary>
        private string GetDefaultTitle()
        {
            if (this.GetDefaultTitleAction != null)
            {
                return this.GetDefaultTitleAction();
            }

            return null;
        }
        #endregion

        #region

        /// <summary>
        /// Order matters: resources first, then the culture subscription, then the inputs are
        /// locked until GetClassroomList re-enables OptionPanel, and only then the worker starts.
        /// </summary>
        private void ClassroomList_Load(object sender, EventArgs e)
        {
            this.ApplyResources();

            ResourcesManager.CultureChanged += this.ResourcesManager_CultureChanged;
            // CultureChanged is a static event, so it holds this control until the unsubscribe in
            // Form_FormClosed runs.
            this.form.FormClosed += Form_FormClosed;

            // OK remains disabled until refreshClassroomList binds a course that has real
            // classrooms.
            this.okBtn.Enabled = false;
            this.OptionPanel.Enabled = false;
            this.isPro = false;

            // Background thread, so it does not keep the process alive if the app exits while the
            // request is running.
            this._getClassroomListThread = new System.Threading.Thread(this.GetClassroomList);
            this._getClassroomListThread.IsBackground = true;
            this._getClassroomListThread.Start();
        }



        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            ResourcesManager.CultureChanged -= this.ResourcesManager_CultureChanged;
        }

        private void ResourcesManager_CultureChanged(object sender, EventArgs e)
        {
            this.ApplyResources();
        }

        /// <summary>
        /// Runs on the worker thread: the request blocks here, and all handling of the reply
        /// happens inside one Invoke on the UI thread. Any exception, including one from Invoke, is
        /// dropped.
        /// </summary>
        private void GetClassroomList()
        {
            CallRet postRet;

            try
            {
                postRet = null;
                if (this.RequestClassroomListAction != null)
                {
                    postRet = this.RequestClassroomListAction();
                }

                // If the host is closing, the reply is thrown away and the controls are not
                // touched.
                if (form.CloseRequested)
                {
                    return;
                }

                this.Invoke(new MethodInvoker(() =>
                {
                    // RefreshingUI stays true while the boxes are rebound; both the empty-course
                    // branch and the end of the block clear it.
                    this.form.RefreshingUI = true;
                    this.OptionPanel.Enabled = true;
                    bool failed = false;
                    // failed covers a null reply, a non-OK transport result and a parse exception,
                    // and all three show the generic message and cancel; a reply that parses with
                    // ret.OK false shows the server's own msg instead.
                    if (postRet == null)
                    {
                        failed = true;
                    }
                    else if (!postRet.OK)
                    {
                        failed = true;
                        this.form.Log("RequestClassroomList failed with StatusCode " + postRet.StatusCode.ToString(), LogLevel.ERROR);
                    }
                    else
                    {
                        try
                        {
                            CoursesRet ret = new CoursesRet();
                            // PopulateObject fills an existing CoursesRet from the JSON; a
                            // malformed body throws and lands in the catch below.
                            JsonConvert.PopulateObject(postRet.Response, ret);

                            if (ret.OK)
                            {
                                this.myCourse = ret.data;
                                if (this.myCourse != null && this.myCourse.Courses != null)
                                {
                                    // An empty course list hands over to another page through
                                    // ContentAction(WELCOME_PAGE) instead of showing empty boxes.
                                    if (this.myCourse.Courses.Count == 0)
                                    {
                                        if (form.ContentAction != null)
                                        {
                                            form.ContentAction(ClassroomChooser.WELCOME_PAGE, null);
                                        }

                                        form.RefreshingUI = false;
                                        form.Log("got no Course.", LogLevel.INFO);
                                        return;
                                    }
                                    else
                                    {
                                        form.Log("Reset ComboBox of my Courses.", LogLevel.INFO);
                                        // DisplayMember and ValueMember are set before DataSource
                                        // so the DataSourceChanged handler already sees course IDs
                                        // as SelectedValue.
                                        this.courseBox.DisplayMember = "Name";
                                        this.courseBox.ValueMember = "ID";
                                        this.courseBox.DataSource = this.myCourse.Courses;
                                        this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_CLASSROOMCHOOSER;

                                        this.ResetCourseBoxDropDownWidth();//增加logo以后key宽度可能会增加，调整一下。

                                        // The first Pro course that has a logo URL sets isPro, and
                                        // the loop stops.
                                        for (int i = 0; i < this.myCourse.Courses.Count; i++)
                                        {
                                            var course = this.myCourse.Courses[i];
                                            if (course.Is_Pro && !string.IsNullOrEmpty(course.University_Logo))
                                            {
                                                this.isPro = true;
                                                break;
                                            }
                                        }

                                        // The help icon is placed only when isPro became true,
                                        // since ResetCloneHelpUI hides it otherwise anyway.
                                        if (this.isPro)
                                        {
                                            ResetCloneHelpUI();
                                        }



                                        // Logos download on their own thread; the course box is
                                        // redrawn as each one arrives.
                                        form.Log("Try to download class logos.", LogLevel.INFO);
                                        _downloadLogoThread = new System.Threading.Thread(this.DownloadLogos);
                                        _downloadLogoThread.IsBackground = true;
                                        _downloadLogoThread.Start();
                                    }
                                }
                            }
                            else
                            {
                                this.form.Log("RequestClassroomList error: " + postRet.Response, LogLevel.ERROR);
                                // Show_InvokeRequired is given this control, then setting the
                                // host's DialogResult ends the dialog with Cancel.
                                MessageBoxManager.Show_InvokeRequired(this, ret.msg, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                this.form.DialogResult = DialogResult.Cancel;
                            }

                        }
                        catch (Exception exp)
                        {
                            failed = true;
                            this.form.Log("Deserialize MyCourse list failed. " + exp.ToString(), LogLevel.ERROR);
                        }


                    }

                    // This check runs after the else branch too, so a parse exception also ends
                    // the dialog.
                    if (failed)
                    {
                        MessageBoxManager.Show_InvokeRequired(this, RainData.Properties.Resources.String_LESSONCLASSROOM_ERRORMSG_GETCOURSEANDCLASSROOMFAILED, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        this.form.DialogResult = DialogResult.Cancel;
                    }

                    this.form.RefreshingUI = false;
                }));
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Binding a new course list and choosing another course both rebuild the classroom box.
        /// </summary>
        private void courseBox_DataSourceChanged(object sender, EventArgs e)
        {
            this.refreshClassroomList();
        }

        private void courseBox_SelectedValueChanged(object sender, EventArgs e)
        {
            this.refreshClassroomList();
        }

        /// <summary>
        /// Takes the ID from the new binding and drops clone picks made for the previous classroom;
        /// the placeholder's null ID leaves classroomID and cloneClasses alone.
        /// </summary>
        private void classroomBox_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.classroomBox.SelectedValue != null && this.classroomBox.SelectedValue is string)
                {
                    this.classroomID = this.classroomBox.SelectedValue as string;

                    this.cloneClasses.Clear();
                    ResetSelectedClassCountLabel();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes the count label, then places the clone link 6 px to its right and the help icon
        /// after that; from a worker thread it re-runs on the UI thread.
        /// </summary>
        private void ResetSelectedClassCountLabel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ResetSelectedClassCountLabel();
                    }));

                    return;
                }

                // With zero picks the label is empty, so the link moves up to 6 px past the
                // label's left edge.
                if (this.cloneClasses.Count > 0)
                {
                    this.lblSelectedClassCount.Text = string.Format(RainData.Properties.Resources.String_LESSONCLASSROOM_SELECTEDCLONECLASSESCOUNTFORMAT, cloneClasses.Count);
                }
                else
                {
                    this.lblSelectedClassCount.Text = "";
                }


                this.label_SelectCloneClassesBtn.Left = this.lblSelectedClassCount.Right + 6;
                ResetCloneHelpUI();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The help icon is shown only when the clone link is visible and isPro is set, and the
        /// help panel follows showLabel, so the default call hides it.
        /// </summary>
        private void ResetCloneHelpUI(bool showLabel = false)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ResetCloneHelpUI(showLabel);
                    }));

                    return;
                }

                if (!this.label_SelectCloneClassesBtn.Visible || !this.isPro)
                {
                    this.CloneHelpPicBox.Visible = false;
                }
                else
                {
                    this.CloneHelpPicBox.Visible = true;
                    // Icon goes 6 px right of the link and the panel starts at the icon's right
                    // edge, so the pointer can move across without a gap.
                    this.CloneHelpPicBox.Left = this.label_SelectCloneClassesBtn.Right + 6;
                    this.CloneHelpPicBox.BackgroundImage = RainData.Properties.Resources.helpicon;
                    this.CloneHelpPanel.Left = this.CloneHelpPicBox.Right;
                }

                this.CloneHelpPanel.Visible = showLabel;
            }
            catch
            {

            }
        }

        /// <summary>
        /// On a classroom choice, asks the server for clone permission and, when granted, merges
        /// the remembered clone targets into cloneClasses; the chosen classroom is then dropped
        /// from that set.
        /// </summary>
        private void classroomBox_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.classroomBox.SelectedValue is string)
                {
                    this.classroomID = this.classroomBox.SelectedValue as string;

                    if (Rain.Conf.FuncStatus.IsCloneClassesSupported)
                    {
                        bool hasPermission = false;

                        // Called synchronously on the UI thread, so the box waits for the reply.
                        var permissionRet = CheckPermissionAction(classroomID);
                        if (permissionRet != null && permissionRet.OK)
                        {
                            JObject obj = JObject.Parse(permissionRet.Response);

                            // Status is read as an integer and status / 100 == 2 accepts 200 to
                            // 299; for example 200 gives 2, while 403 gives 4 and is refused.
                            int status = Convert.ToInt32(obj["Status"]);
                            // Data is re-parsed as its own JSON object before Valid, Msg and Type
                            // are read.
                            obj = JObject.Parse(obj["Data"].ToString());

                            if (status / 100 == 2)
                            {
                                bool valid = (bool)(obj["Valid"]);
                                if (!valid)
                                {
                                    string noPermissionMessage = obj["Msg"].ToString();
                                }
                                else
                                {
                                    hasPermission = true;


                                    // Type is optional; an absent or unreadable value keeps the
                                    // earlier _clonePermType.
                                    try
                                    {
                                        if (obj["Type"] != null)
                                        {
                                            _clonePermType = obj["Type"].ToString();
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }

                        // Remembered targets are looked up only when permission was granted;
                        // otherwise nothing is merged.
                        List<string> cloneClassrooms = hasPermission ? this.GetCloneClassrooms(this.classroomID) : null;
                        if (cloneClassrooms != null && cloneClassrooms.Count > 0)
                        {
                            foreach (string item in cloneClassrooms)
                            {
                                // Contains keeps the list free of duplicates when the same ID is
                                // merged again.
                                if (!this.cloneClasses.Contains(item))
                                {
                                    this.cloneClasses.Add(item);
                                }
                            }

                            this.ResetSelectedClassCountLabel();
                        }
                    }

                    // A classroom cannot clone into itself: remembered {A, B} with A selected
                    // leaves {B}, and the label is refreshed.
                    if (cloneClasses.Contains(this.classroomID))
                    {
                        cloneClasses.Remove(this.classroomID);
                        this.ResetSelectedClassCountLabel();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the classroom box for the selected course: clears clone picks, finds the course
        /// with the same ID, then binds its classrooms or the placeholder. OK ends up enabled only
        /// when real classrooms are bound; a worker-thread call re-runs through Invoke.
        /// </summary>
        private void refreshClassroomList()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.refreshClassroomList();
                    }));

                    return;
                }

                this.cloneClasses.Clear();
                this.ResetSelectedClassCountLabel();

                // A null or non-string SelectedValue, as with the placeholder item, skips the
                // rebuild and leaves the classroom box as it was.
                if (this.courseBox.SelectedValue != null && this.courseBox.SelectedValue is string)
                {
                    form.Log("Reset ComboBox of Classrooms.", LogLevel.INFO);

                    string courseID = this.courseBox.SelectedValue as string;

                    foreach (_Course course in this.myCourse.Courses)
                    {
                        try
                        {
                            // IDs are compared as strings; the first match wins and returns, and
                            // if nothing matches, the classroom box keeps its old binding.
                            if (course.ID == courseID)
                            {
                                form.Log("Reset ComboBox of Classrooms for Course " + course.Name, LogLevel.INFO);

                                curCourse = course;

                                // Visible is written only when it disagrees with the desired
                                // value, skipping a needless property change.
                                if (this.AddClassroomButton.Visible == course.Is_Pro)
                                {
                                    this.AddClassroomButton.Visible = !course.Is_Pro;// 即只有非Pro课程才能加课；
                                }

                                // Cleared and OK disabled before rebinding, so an exception below
                                // leaves an empty box that cannot be started.
                                this.classroomBox.DataSource = null;
                                this.classroomBox.DropDownWidth = this.classroomBox.Width;
                                if (this.okBtn.Enabled)
                                {
                                    this.okBtn.Enabled = false;
                                }

                                // A null or empty classroom list binds the placeholder and returns
                                // with OK still disabled.
                                if (course.Classrooms == null || course.Classrooms.Count == 0)
                                {
                                    form.Log("Set Default Classroom.", LogLevel.INFO);

                                    this.classroomBox.DisplayMember = "Name";
                                    this.classroomBox.ValueMember = "ID";
                                    this.classroomBox.DataSource = this.nullClassroom;

                                    this.ResetClassroomBoxDropDownWidth();

                                    return;
                                }
                                else
                                {
                                    form.Log("Set Classroom Source.", LogLevel.INFO);

                                    this.classroomBox.DisplayMember = "Name";
                                    this.classroomBox.ValueMember = "ID";
                                    this.classroomBox.DataSource = course.Classrooms;

                                    // CurrentClassroom is preselected when set; otherwise the
                                    // binding's first classroom stays selected.
                                    if (course.CurrentClassroom != null)
                                    {
                                        this.classroomBox.SelectedItem = course.CurrentClassroom;
                                    }

                                    this.okBtn.Enabled = true;
                                    this.ResetClassroomBoxDropDownWidth();

                                    return;
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            this.form.Log("Reset ComboBox of Classrooms failed for Course with ID " + courseID + ". " + exp.ToString(), LogLevel.ERROR);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.form.Log("Reset ComboBox of Classrooms failed. " + e.ToString(), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Polls in passes until every Pro course with a logo URL has an image. A pass sets
        /// hasSucceeded false whenever some course still lacks one, so a course keeps being tried
        /// on later passes while UniversityLogoHasValue stays false for it, and the thread sleeps a
        /// second between passes.
        /// </summary>
        private void DownloadLogos()
        {
            try
            {
                if (this.myCourse != null && this.myCourse.Courses != null)
                {
                    // Keyed by URL so courses sharing a logo download it once and share one
                    // Bitmap.
                    Dictionary<string, Bitmap> cache = new Dictionary<string, Bitmap>();

                    byte[] buff = null;
                    Bitmap img = null;

                    bool isOK;
                    bool hasSucceeded = false;
                    while (!hasSucceeded)
                    {
                        hasSucceeded = true;
                        for (int i = 0; i < this.myCourse.Courses.Count; i++)
                        {
                            var course = this.myCourse.Courses[i];

                            if (course.Is_Pro && !string.IsNullOrEmpty(course.University_Logo) && !course.UniversityLogoHasValue)
                            {
                                hasSucceeded = false;

                                isOK = false;
                                buff = null;
                                img = null;

                                try
                                {
                                    // A cache hit assigns the image without downloading; an empty
                                    // or null byte array leaves isOK false, so that course is
                                    // tried again on the next pass.
                                    if (cache.ContainsKey(course.University_Logo))
                                    {
                                        course.UniversityLogoImage = cache[course.University_Logo];
                                        isOK = true;
                                    }
                                    else
                                    {
                                        buff = this.GetPicData(course.University_Logo);
                                        if (buff != null && buff.Length > 0)
                                        {
                                            using (MemoryStream stream = new MemoryStream(buff))
                                            {
                                                // A copy, so that the image does not depend on
                                                // the stream once it is closed.
                                                using (Bitmap loaded = new Bitmap(stream))
                                                {
                                                    img = new Bitmap(loaded);
                                                }

                                                course.UniversityLogoImage = img;
                                                cache[course.University_Logo] = img;
                                            }

                                            isOK = true;
                                        }
                                    }

                                    if (isOK)
                                    {
                                        // Invoke waits for the UI thread, so i still names the
                                        // course just updated; the width is refreshed, and the box
                                        // is repainted only when it is open or shows that course.
                                        this.Invoke(new MethodInvoker(() =>
                                        {
                                            try
                                            {
                                                this.ResetCourseBoxDropDownWidth();

                                                if (this.courseBox.DroppedDown || this.courseBox.SelectedIndex == i)
                                                {
                                                    this.courseBox.Invalidate();
                                                }
                                            }
                                            catch (ThreadAbortException) { return; }
                                            catch (Exception exp)
                                            {
                                                try
                                                {
                                                    this.form.Log("Refresh current course with logo failed. " + exp.ToString(), LogLevel.ERROR);
                                                }
                                                catch (ThreadAbortException) { return; }
                                                catch
                                                {

                                                }
                                            }
                                        }));
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    return;
                                }
                                catch (Exception exp)
                                {
                                    this.form.Log("Download Logo of one course failed with URL: " + course.University_Logo, LogLevel.ERROR);
                                    this.form.Log(exp.ToString(), LogLevel.ERROR);
                                }
                            }
                        }

                        // The pause also runs after the last pass, just before the loop ends.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception exp)
            {
                this.form.Log("DownloadLogos of courses failed. " + exp.ToString(), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Returns null with no handler attached, which DownloadLogos treats as not downloaded yet.
        /// </summary>
        private byte[] GetPicData(string url)
        {
            if (this.GetPicDataAction != null)
            {
                return this.GetPicDataAction(url);
            }

            return null;
        }

        /// <summary>
        /// Checks run in order: course, then classroom ID (must be a non-empty string), then title;
        /// the first missing one gets a prompt. A title of only spaces counts as missing and takes
        /// focus.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (this.courseBox.SelectedValue == null)
            {
                MessageBoxManager.Show_InvokeRequired(this, RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_START_COURSENAMEMISSED, RainData.Properties.Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else if (this.classroomBox.SelectedValue == null || !(this.classroomBox.SelectedValue is string) || string.IsNullOrEmpty(this.classroomBox.SelectedValue as string))
            {
                MessageBoxManager.Show_InvokeRequired(this, RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_START_CLASSROOMMISSED, RainData.Properties.Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else if (this.titleTextBox.Text.Trim().Length == 0)
            {
                MessageBoxManager.Show_InvokeRequired(this, RainData.Properties.Resources.String_LESSONCLASSROOM_INFORMATION_START_TITLEMISSED, RainData.Properties.Resources.String_GENERAL_PROMPT, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                this.titleTextBox.Focus();
            }
            else
            {
                this.StartLesson();
            }
        }

        /// <summary>
        /// A failed network check stops before any state changes. Otherwise the classroom ID and
        /// trimmed title are captured on the UI thread before the worker reads them, OK is
        /// disabled, and the worker posts the request.
        /// </summary>
        private void StartLesson()
        {
            if (this.IsNetworkOKAction != null && !this.IsNetworkOKAction())
            {
                MessageBoxManager.Show_InvokeRequired(RainData.Properties.Resources.String_SERVER_ERRORMSG_CONNECTFAILED_GENERAL, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            this.classroomID = this.classroomBox.SelectedValue as string;
            this.lessonTitle = this.titleTextBox.Text.Trim();
            this._activingLesson = null;

            this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_STARTLESSON;
            this.okBtn.Enabled = false;
            this._startLessonThread = new System.Threading.Thread(() =>
            {
                try
                {
                    CallRet postRet = null;
                    if (this.RequestNewLessonAction != null)
                    {
                        // The flag is 1 when there is at least one clone target, else 0, and the
                        // same list goes with it.
                        postRet = this.RequestNewLessonAction(this.classroomID, this.lessonTitle, cloneClasses.Count > 0 ? 1 : 0, cloneClasses);
                    }

                    // failed starts true and only a parsed OK reply with data clears it.
                    bool failed = true;
                    // If the host is closing, the worker returns without touching the controls.
                    if (this.form.CloseRequested)
                    {
                        return;
                    }

                    this.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            if (postRet != null && postRet.OK)
                            {
                                try
                                {
                                    NewLessonRet ret = new NewLessonRet();
                                    JsonConvert.PopulateObject(postRet.Response, ret);
                                    if (ret.OK && ret.data != null)
                                    {
                                        // The lesson keeps the response's ID and Token, and the
                                        // clone flag and list that were sent.
                                        this._activingLesson = new RainLessonBase(this.lessonTitle, ret.data.ID, this.classroomID, ret.data.Token, null, null, null, cloneClasses.Count > 0 ? 1 : 0, cloneClasses);
                                        failed = false;
                                    }
                                    else
                                    {
                                        this.form.Log("StartLesson error: " + postRet.Response, LogLevel.ERROR);
                                        MessageBoxManager.Show_InvokeRequired(this, ret.msg, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                catch (Exception exp)
                                {
                                    this.form.Log("Deserialize NewLessonRet failed. " + exp.ToString(), LogLevel.ERROR);
                                    MessageBoxManager.Show_InvokeRequired(this, RainData.Properties.Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_GENERAL, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else if (postRet != null)
                            {
                                this.form.Log("StartLesson failed with StatusCode " + postRet.StatusCode.ToString(), LogLevel.ERROR);
                            }

                            if (failed)
                            {
                                this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_CLASSROOMCHOOSER;
                                this.okBtn.Enabled = true;
                            }
                            else
                            {
                                // Setting the host's DialogResult to OK closes it, and the caller
                                // then reads ActivingLesson.
                                this.form.DialogResult = DialogResult.OK;
                            }
                        }
                        catch
                        {

                        }
                    }));
                }
                catch
                {
                }

            });
            this._startLessonThread.Start();
        }

        #region
        /// <summary>
        /// Checked by default in the designer and kept across ApplyResources.
        /// </summary>
        public bool F5checkBoxChecked
        {
            get
            {
                return this.F5checkBox.Checked;
            }
        }

        public RainLessonBase ActivingLesson
        {
            get { return _activingLesson; }
        }

        #endregion

        #region
        /// <summary>
        /// Part of IDataSource: a _Course is moved to the top and selected; anything else cancels
        /// the host, but only when no courses are loaded.
        /// </summary>
        public void SetDataSource(object source)
        {
            try
            {
                if (source != null && source is _Course)
                {
                    SetCourseData(source as _Course);
                }
                else if (this.myCourse == null || this.myCourse.Courses == null || this.myCourse.Courses.Count == 0)
                {
                    if (this.form != null)
                    {
                        this.form.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the course to index 0 and binds the list again. For [A, B, C] and course C (index
        /// 2), C is removed and reinserted, giving [C, A, B]; a course already at 0 stays put, and
        /// one not in the list (index -1) is only inserted.
        /// </summary>
        private void SetCourseData(_Course course)
        {
            try
            {
                {
                    // DataSource is cleared first so binding the same list object again takes up
                    // the new order.
                    this.courseBox.DataSource = null;

                    int ind = myCourse.Courses.IndexOf(course);
                    if (ind > 0)
                    {
                        this.myCourse.Courses.Remove(course);
                    }

                    if (ind != 0)
                    {
                        this.myCourse.Courses.Insert(0, course);
                    }

                    this.courseBox.DisplayMember = "Name";
                    this.courseBox.ValueMember = "ID";
                    this.courseBox.DataSource = this.myCourse.Courses;

                    this.courseBox.SelectedItem = course;
                    this.okBtn.Enabled = true;
                    this.Tips.Text = RainData.Properties.Resources.String_LESSONCLASSROOM_TITLETEXT_CLASSROOMCHOOSER;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the host to show its NEW_COURSE page, passing the whole course list.
        /// </summary>
        private void AddCourse_Click(object sender, EventArgs e)
        {
            if (form.ContentAction != null)
            {
                form.ContentAction(ClassroomChooser.NEW_COURSE, myCourse);
            }
        }

        /// <summary>
        /// Same NEW_COURSE page, passed the selected course item instead of the list.
        /// </summary>
        private void AddClassroom_Click(object sender, EventArgs e)
        {
            if (form.ContentAction != null)
            {
                form.ContentAction(ClassroomChooser.NEW_COURSE, courseBox.SelectedItem);
            }
        }

        /// <summary>
        /// Closing comes from the button's DialogResult of Cancel, set in the designer and again in
        /// ApplyResources.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Owner draw: the background comes from the system, the name is drawn white when selected
        /// and in the box's ForeColor otherwise. For Pro courses with a loaded logo, the logo is
        /// drawn right after the name at 80% of the item height; a 20 px item with a 100x50 logo
        /// gives height 16, top offset 2 and width 32.
        /// </summary>
        private void courseBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (e.Index >= 0)
                {
                    _Course item = this.courseBox.Items[e.Index] as _Course;
                    if (item != null)
                    {
                        string displayStr = item.Name;
                        e.DrawBackground();
                        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                        {
                            e.Graphics.DrawString(displayStr, courseBox.Font, Brushes.White, e.Bounds);
                        }
                        else
                        {
                            using (SolidBrush brush = new SolidBrush(courseBox.ForeColor))
                            {
                                e.Graphics.DrawString(displayStr, courseBox.Font, brush, e.Bounds);
                            }
                        }

                        if (item.Is_Pro)
                        {
                            SizeF strsize = e.Graphics.MeasureString(displayStr, this.courseBox.Font);

                            // The logo is drawn only when the name is narrower than the item,
                            // though it may still be clipped at the item's right edge.
                            if (e.Bounds.Width > strsize.Width)
                            {
                                Image img = item.UniversityLogoImage;

                                if (img != null)
                                {
                                    float height = e.Bounds.Height * 0.8f;
                                    float top = e.Bounds.Top + e.Bounds.Height / 10f;

                                    float width = height * img.Width / img.Height;

                                    float left = e.Bounds.Left + strsize.Width;

                                    e.Graphics.DrawImage(img, left, top, width, height);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                this.form.Log("Draw course item failed. " + exp.ToString(), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Sizes the drop-down to the widest name plus logo, adding 10 px, or SCROLLBARSPACE when
        /// the list will scroll. It is never narrower than the box and only ever grows, so widths
        /// reached during earlier logo downloads remain.
        /// </summary>
        private void ResetCourseBoxDropDownWidth()
        {
            try
            {
                if (this.courseBox.Items.Count > 0)
                {
                    Graphics graphics = this.CreateGraphics();
                    float maxlen = 0;

                    for (int i = 0; i < this.courseBox.Items.Count; i++)
                    {
                        // Logo width uses ItemHeight the same way DrawItem uses the item bounds: a
                        // 20 px item and a 100x50 logo add 32 px to that name's width.
                        float len = graphics.MeasureString((this.courseBox.Items[i] as _Course).Name, this.courseBox.Font).Width;

                        Image img = (this.courseBox.Items[i] as _Course).UniversityLogoImage;

                        if (img != null)
                        {
                            float height = this.courseBox.ItemHeight * 0.8f;
                            float width = height * img.Width / img.Height;

                            len += width;
                        }
                        if (maxlen < len)
                        {
                            maxlen = len;
                        }
                    }

                    // When a name can't be measured, the catch resets the width to the box width
                    // without reaching this Dispose.
                    graphics.Dispose();

                    // The 10 px padding is used when there is no scroll bar. Otherwise
                    // SCROLLBARSPACE (25) pixels leave room for one.
                    var wid = (int)Math.Ceiling(maxlen) + (this.courseBox.IntegralHeight || this.courseBox.Items.Count <= this.courseBox.MaxDropDownItems ? 10 : SCROLLBARSPACE);
                    // A width below the box width is raised to it, so the list is never narrower
                    // than the box.
                    if (this.courseBox.Width > wid)
                    {
                        wid = this.courseBox.Width;
                    }
                    // Assigned only when larger, so earlier wider results stick.
                    if (this.courseBox.DropDownWidth < wid)
                    {
                        this.courseBox.DropDownWidth = wid;
                    }
                }
                else
                {
                    this.courseBox.DropDownWidth = this.courseBox.Width;
                }
            }
            catch
            {
                this.courseBox.DropDownWidth = this.courseBox.Width;
            }
        }

        /// <summary>
        /// Same text drawing as the course box without any logo; both branches use courseBox.Font.
        /// </summary>
        private void classroomBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                if (e.Index >= 0)
                {
                    _Classroom item = this.classroomBox.Items[e.Index] as _Classroom;
                    if (item != null)
                    {
                        string displayStr = item.Name;
                        e.DrawBackground();
                        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                        {
                            e.Graphics.DrawString(displayStr, courseBox.Font, Brushes.White, e.Bounds);
                        }
                        else
                        {
                            using (SolidBrush brush = new SolidBrush(classroomBox.ForeColor))
                            {
                                e.Graphics.DrawString(displayStr, courseBox.Font, brush, e.Bounds);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                this.form.Log("Draw classroom item failed. " + exp.ToString(), LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Measuring is left to RainForms.Utils; an empty list or any exception falls back to the
        /// box width.
        /// </summary>
        private void ResetClassroomBoxDropDownWidth()
        {
            try
            {
                if (this.classroomBox.Items.Count > 0)
                {
                    using (Graphics graphics = this.CreateGraphics())
                    {
                        RainForms.Utils.ResetComboBoxDropDownWidth(this.classroomBox, graphics);
                    }
                }
                else
                {
                    this.classroomBox.DropDownWidth = this.classroomBox.Width;
                }
            }
            catch
            {
                this.classroomBox.DropDownWidth = this.classroomBox.Width;
            }
        }

        /// <summary>
        /// One-pixel blue frame; Width - 1 and Height - 1 keep the right and bottom edges inside
        /// the client area.
        /// </summary>
        private void ClassroomList_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(255, 99, 158, 244), 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        /// <summary>
        /// Shared by the three back panels, giving the borderless text box and combos one gray
        /// frame each.
        /// </summary>
        private void TBBackPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;
            using (Pen p = new Pen(Color.FromArgb(255, 171, 173, 173), 1))
            {
                e.Graphics.DrawRectangle(p, 0, 0, panel.Width - 1, panel.Height - 1);
            }
        }

        /// <summary>
        /// Hover swaps the close button's background image; MouseLeave puts back the normal one.
        /// </summary>
        private void cancelBtn_MouseEnter(object sender, EventArgs e)
        {
            this.cancelBtn.BackgroundImage = RainData.Properties.Resources.close_dialog_hover;
        }

        private void cancelBtn_MouseLeave(object sender, EventArgs e)
        {
            this.cancelBtn.BackgroundImage = RainData.Properties.Resources.close_dialog;
        }


        /// <summary>
        /// Only moves while the left button is held; BeginDrag and EndDrag live in the host.
        /// </summary>
        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.form.MoveWithMouse();
            }
        }

        private void ControlMouseUp(object sender, MouseEventArgs e)
        {
            this.form.EndDrag();
        }

        /// <summary>
        /// Any other button ends a drag that may still be active.
        /// </summary>
        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.form.BeginDrag();
            }
            else
            {
                this.form.EndDrag();
            }
        }

        /// <summary>
        /// Shared one-pixel light gray frame for the clone tree's inner and return panels.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel != null)
            {
                using (Pen pen = new Pen(Color.FromArgb(200, 200, 200), 1))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, panel.Width - 1, panel.Height - 1);
                }
            }
        }

        /// <summary>
        /// Framed in light gray like the clone panels, drawn from the help panel's own size.
        /// </summary>
        private void CloneHelpPanel_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(255, 200, 200, 200), 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.CloneHelpPanel.Width - 1, this.CloneHelpPanel.Height - 1);
            }
        }
        #endregion

        #region

        /// <summary>
        /// Checks permission again on each click. A refusal with a message shows it in
        /// PotTrialForm, a failed request shows a retry error, and without permission nothing
        /// opens. The panel opens only when another classroom exists: more than one in this course,
        /// or one here and at least one other course.
        /// </summary>
        private void label_SelectCloneClassesBtn_Click(object sender, EventArgs e)
        {
            bool hasPermission = false;

            var permissionRet = CheckPermissionAction(classroomID);
            if (permissionRet != null && permissionRet.OK)
            {
                JObject obj = JObject.Parse(permissionRet.Response);

                int status = Convert.ToInt32(obj["Status"]);
                obj = JObject.Parse(obj["Data"].ToString());

                if (status / 100 == 2)
                {
                    bool valid = (bool)(obj["Valid"]);
                    if (!valid)
                    {
                        string noPermissionMessage = obj["Msg"].ToString();

                        if (!string.IsNullOrEmpty(noPermissionMessage))
                        {
                            // A line break is put in front so ShowNoPermissionMsg finds an
                            // empty title before it and shows the whole message as the tip text.
                            this.ShowNoPermissionMsg("\r\n" + noPermissionMessage);// 第一行是标题；标题段后面空一行再是正文；这里也向后空一行；
                        }
                    }
                    else
                    {
                        hasPermission = true;


                        try
                        {
                            if (obj["Type"] != null)
                            {
                                _clonePermType = obj["Type"].ToString();
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            else
            {
                // Show_InvokeRequired is wrapped in Invoke so the error box is raised on the UI
                // thread.
                this.Invoke(new Action(() =>
                {
                    MessageBoxManager.Show_InvokeRequired(RainData.Properties.Resources.String_SERVER_ERRORMSG_COMMUNICATEFAILED_RETRY, RainData.Properties.Resources.String_GENERAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }));
            }

            if (!hasPermission)
            {
                return;
            }


            if (curCourse != null && curCourse.Classrooms != null)
            {
                // && binds tighter than ||: 3 classrooms opens the panel; 1 classroom with 2
                // courses opens it; 1 classroom with 1 course does not.
                if (curCourse.Classrooms.Count > 1 || curCourse.Classrooms.Count > 0 && myCourse.Courses.Count > 1)
                {
                    this.panel_SelectCloneClasses.Visible = true;

                    this.AddCloneClassTreeView();

                }
            }
        }

        /// <summary>
        /// Builds the tree with the current course first and expanded, then every other course,
        /// collapsed unless something in it is already picked. Check handlers are detached during
        /// building so setting Checked here runs none of the limit logic, and finally reattaches
        /// them even after an early return.
        /// </summary>
        private void AddCloneClassTreeView()
        {
            this.panel_CloneClassroomsList.Visible = false;
            this.CloneClassTreeView.Nodes.Clear();
            this.CloneClassTreeView.Visible = true;
            this.CloneClassTreeView.Location = new Point(1, 1);
            this.CloneClassTreeView.Width = this.panel_CloneClassroomsScroll.Width - 2;
            this.CloneClassTreeView.Height = this.panel_CloneClassroomsScroll.Height - 2;

            this.CloneClassTreeView.AfterCheck -= CloneClassTreeView_AfterCheck;
            this.CloneClassTreeView.BeforeCheck -= CloneClassTreeView_BeforeCheck;

            try
            {
                // Under "pro" permission a current course without a logo URL leaves the tree
                // empty.
                if (_clonePermType == "pro" && string.IsNullOrEmpty(curCourse.University_Logo))
                {
                    return;
                }

                _disabledNode = null;
                _cloneTreeCanCheck = true;
                var courseNode = this.CloneClassTreeView.Nodes.Add(curCourse.Name);
                // Tag keeps the plain name so Text can be rebuilt with a count suffix later.
                courseNode.Tag = curCourse.Name;

                int n = 0;
                TreeNode curClassNode = null;
                for (int i = 0; i < curCourse.Classrooms.Count; i++)
                {
                    var curClassroom = curCourse.Classrooms[i];


                    curClassNode = courseNode.Nodes.Add(curClassroom.Name);
                    curClassNode.Tag = curClassroom.ID;

                    // The current classroom starts checked and gray and becomes _disabledNode,
                    // which every handler leaves alone.
                    if (curClassroom.ID == classroomID)
                    {
                        curClassNode.Checked = true;
                        curClassNode.BackColor = Color.Gray;
                        _disabledNode = curClassNode;
                    }
                    else
                    {
                        if (!_cloneTreeCanCheck)
                        {
                            curClassNode.BackColor = Color.Gray;
                        }
                        else if (this.cloneClasses.Contains(curClassroom.ID))
                        {
                            curClassNode.Checked = true;
                            n++;
                        }
                    }
                }

                // n leaves out the current classroom, hence Count - 1: with 4 classrooms, the
                // current one plus 3 picks gives n = 3 and a checked course node.
                if (n == courseNode.Nodes.Count - 1)
                {
                    courseNode.Checked = true;//含有本课堂的情况；
                }
                // The count suffix appears only when n > 0, using the cloneclassselnum format.
                courseNode.Text = n > 0 ? (string)courseNode.Tag + string.Format(RainData.Properties.Resources.cloneclassselnum, n) : (string)courseNode.Tag;
                courseNode.Expand();

                for (int j = 0; j < this.myCourse.Courses.Count; j++)
                {
                    var thisCourse = this.myCourse.Courses[j];
                    // Under "pro" permission, other courses without a logo URL are left out of the
                    // tree.
                    if (_clonePermType == "pro" && string.IsNullOrEmpty(thisCourse.University_Logo))
                    {
                        continue;
                    }
                    if (thisCourse.ID != curCourse.ID)
                    {

                        courseNode = this.CloneClassTreeView.Nodes.Add(thisCourse.Name);
                        courseNode.Tag = thisCourse.Name;

                        n = 0;
                        curClassNode = null;
                        for (int i = 0; i < thisCourse.Classrooms.Count; i++)
                        {
                            var curClassroom = thisCourse.Classrooms[i];

                            curClassNode = courseNode.Nodes.Add(curClassroom.Name);
                            curClassNode.Tag = curClassroom.ID;


                            if (!_cloneTreeCanCheck)
                            {
                                curClassNode.BackColor = Color.Gray;
                            }
                            else if (this.cloneClasses.Contains(curClassroom.ID))
                            {
                                curClassNode.Checked = true;
                                n++;
                            }
                        }

                        // Other courses have no locked node, so all their classrooms must be
                        // picked for the course node to be checked.
                        if (n == courseNode.Nodes.Count)
                        {
                            courseNode.Checked = true;
                        }
                        courseNode.Text = n > 0 ? (string)courseNode.Tag + string.Format(RainData.Properties.Resources.cloneclassselnum, n) : (string)courseNode.Tag;

                        if (n > 0)
                        {
                            courseNode.Expand();
                        }
                        else
                        {
                            courseNode.Collapse();
                        }
                    }
                }

                // Checked picks beyond _maxCount are removed and colors set; the result also sets
                // _cloneTreeCanCheck.
                _cloneTreeCanCheck = SetTreeViewStatus();
            }
            catch
            {
            }
            finally
            {
                this.CloneClassTreeView.BeforeCheck += CloneClassTreeView_BeforeCheck;
                this.CloneClassTreeView.AfterCheck += CloneClassTreeView_AfterCheck;
            }
        }

        /// <summary>
        /// Sets every descendant except _disabledNode to nodeChecked and returns how many leaves it
        /// set; a course whose only classroom is the locked one returns 0.
        /// </summary>
        private int CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            int n = 0;
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node != _disabledNode)
                {
                    node.Checked = nodeChecked;
                    if (node.Nodes.Count > 0)
                    {
                        // If the current node has child nodes, call the CheckAllChildNodes method recursively.

                        n = n + CheckAllChildNodes(node, nodeChecked);
                    }
                    else
                    {
                        n++;
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Runs before a check changes. The locked node can never be unchecked. Only user actions
        /// are examined, because TreeViewAction.Unknown marks the programmatic changes these
        /// handlers make themselves.
        /// </summary>
        void CloneClassTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node == _disabledNode)
                {
                    if (e.Node.Checked)
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                if (e.Action != TreeViewAction.Unknown)
                {
                    if (e.Node.Nodes.Count > 0)
                    {
                        if (e.Node.Checked)
                        {
                            // Unchecking a course whose only child is the locked node is refused,
                            // since it would change nothing.
                            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0] == _disabledNode)
                            {
                                e.Cancel = true;
                            }
                        }
                        else//被选中
                        {
                            // other counts unchecked children, which checking the course would
                            // add: with 2 leaves already checked and 2 unchecked here, 2 + 2 = 4
                            // exceeds 3 and the check is refused.
                            int other = 0;
                            for (int i = 0; i < e.Node.Nodes.Count; i++)
                            {
                                if (!e.Node.Nodes[i].Checked)
                                {
                                    other++;
                                }
                            }
                            if (GetLeafNodesChecks() + other > _maxCount)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                    else if (!_cloneTreeCanCheck && !e.Node.Checked)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after a user check or uncheck and propagates it. Corrections here set Checked
        /// again, which re-enters this handler with Action Unknown and is ignored.
        /// </summary>
        private void CloneClassTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == _disabledNode)
                {
                    if (!e.Node.Checked)
                    {
                        e.Node.Checked = true;

                    }
                    return;
                }
                if (e.Action != TreeViewAction.Unknown)
                {
                    if (e.Node.Nodes.Count > 0)
                    {
                        if (!e.Node.Checked)
                        {
                            // Unchecking a course clears its classrooms; if none changed (only the
                            // locked one is there), the course is checked again.
                            if (CheckAllChildNodes(e.Node, e.Node.Checked) == 0)
                            {
                                e.Node.Checked = true;

                            }
                            else
                            {
                                this.SetTreeViewStatus();
                            }
                        }
                        else//被选中
                        {
                            int other = 0;
                            for (int i = 0; i < e.Node.Nodes.Count; i++)
                            {
                                if (!e.Node.Nodes[i].Checked)
                                {
                                    other++;
                                }
                            }
                            // The limit is tested again before children are checked; if it would
                            // be passed, the course check is undone.
                            if (GetLeafNodesChecks() + other > _maxCount && e.Node.Checked)
                            {
                                e.Node.Checked = false;
                            }
                            else
                            {
                                CheckAllChildNodes(e.Node, e.Node.Checked);
                                this.SetTreeViewStatus();
                            }
                        }
                    }
                    else
                    {
                        // Gray marks a classroom shut out by the limit; checking one is undone,
                        // any other change recounts the whole tree.
                        if (e.Node.ForeColor == Color.Gray && e.Node.Checked)
                        {
                            e.Node.Checked = false;
                        }
                        else
                        {
                            this.SetTreeViewStatus();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts checked classroom nodes under every course, excluding the locked one.
        /// </summary>
        private int GetLeafNodesChecks()
        {
            int n = 0;
            for (int i = 0; i < CloneClassTreeView.Nodes.Count; i++)
            {
                var courseNode = CloneClassTreeView.Nodes[i];
                for (int j = 0; j < courseNode.Nodes.Count; j++)
                {
                    var classNode = courseNode.Nodes[j];
                    if (classNode.Checked && classNode != _disabledNode)
                    {
                        n++;
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Limit-reached colors: unchecked classrooms turn gray, and a course not fully checked is
        /// unchecked and turns gray. n starts at the child count and drops per unchecked child, so
        /// it ends as the checked count; 4 classrooms with the current one and one pick checked
        /// gives n = 2, and after excluding the current classroom the label shows 1.
        /// </summary>
        private void SetUncheckGray()
        {
            Color clr = Color.Gray;

            for (int i = 0; i < CloneClassTreeView.Nodes.Count; i++)
            {
                var courseNode = CloneClassTreeView.Nodes[i];
                int n = courseNode.Nodes.Count;
                for (int j = 0; j < courseNode.Nodes.Count; j++)
                {
                    var classNode = courseNode.Nodes[j];
                    if (!classNode.Checked) {
                        classNode.ForeColor = clr;
                        n--;
                    } 
                }

                if (n == courseNode.Nodes.Count)
                {
                    courseNode.Checked = true;
                }
                else
                {
                    courseNode.Checked = false;
                    courseNode.ForeColor = clr;
                }

                if (_disabledNode != null && _disabledNode.Parent == courseNode)
                {
                    n--;//本课堂需要排除在外
                }

                courseNode.Text = n > 0 ? (string)courseNode.Tag + string.Format(RainData.Properties.Resources.cloneclassselnum, n) : (string)courseNode.Tag;
            }
        }

        /// <summary>
        /// Below the limit: all nodes go back to the normal text color, and course checks and
        /// labels are recounted the same way as in SetUncheckGray.
        /// </summary>
        private void SetAllNormal()
        {
            Color clr = System.Drawing.SystemColors.WindowText;

            for (int i = 0; i < CloneClassTreeView.Nodes.Count; i++)
            {
                var courseNode = CloneClassTreeView.Nodes[i];
                courseNode.ForeColor = clr;
                int n = 0;
                for (int j = 0; j < courseNode.Nodes.Count; j++)
                {
                    var classNode = courseNode.Nodes[j];
                    classNode.ForeColor = clr;

                    if (classNode.Checked)
                    {
                        n++;
                    }
                }

                if (n == courseNode.Nodes.Count)
                {
                    courseNode.Checked = true;
                }
                else
                {
                    courseNode.Checked = false;
                }
                if (_disabledNode != null && _disabledNode.Parent == courseNode)
                {
                    n--;//本课堂需要排除在外
                }

                courseNode.Text = n > 0 ? (string)courseNode.Tag + string.Format(RainData.Properties.Resources.cloneclassselnum, n) : (string)courseNode.Tag;
            }
        }

        /// <summary>
        /// Walks the tree in display order keeping the first _maxCount checked classrooms; any
        /// checked after that is unchecked along with its course. With 4 checked, the fourth is
        /// unchecked, n = 3 reaches the limit and gray mode is set; fewer than 3 restores normal
        /// colors. Returns the new _cloneTreeCanCheck.
        /// </summary>
        private bool SetTreeViewStatus()
        {
            int n = 0;

            for (int i = 0; i < CloneClassTreeView.Nodes.Count; i++)
            {
                var courseNode = CloneClassTreeView.Nodes[i];
                for (int j = 0; j < courseNode.Nodes.Count; j++)
                {
                    var classNode = courseNode.Nodes[j];
                    if (classNode.Checked &&  classNode != _disabledNode)
                    {
                        if (n < _maxCount)
                        {
                            n++;
                        }
                        else
                        {
                            classNode.Checked = false;
                            courseNode.Checked = false;
                        }
                    }
                }
            }

            if (n >= _maxCount)
            {
                this.SetUncheckGray();
                _cloneTreeCanCheck = false;
            }
            else
            {
                SetAllNormal();
                _cloneTreeCanCheck = true;
            }
            return _cloneTreeCanCheck;
        }

        /// <summary>
        /// Replaces cloneClasses with every checked classroom whose Tag is a string ID, leaving out
        /// the locked one, then closes the panel and updates the count label.
        /// </summary>
        private void label_CloneClassroomReturn_Click(object sender, EventArgs e)
        {
            this.cloneClasses.Clear();

            for (int i = 0; i < CloneClassTreeView.Nodes.Count; i++)
            {
                var courseNode = CloneClassTreeView.Nodes[i];
                for (int j = 0; j < courseNode.Nodes.Count; j++)
                {
                    var classNode = courseNode.Nodes[j];
                    if (classNode.Checked && (classNode.Tag as string) != null &&  classNode != _disabledNode)
                    {
                        this.cloneClasses.Add(classNode.Tag as string);
                    }
                }
            }

            this.HideCloneClassroomTree();
        }

        private void HideCloneClassroomTree()
        {
            this.panel_SelectCloneClasses.Visible = false;
            this.ResetSelectedClassCountLabel();
        }

        /// <summary>
        /// Splits at the first line break: before it is the title, after it the tips. "T\r\n" gives
        /// title "T" and empty tips; text without a break becomes the title alone. Shows a modal
        /// topmost dialog, ignoring any exception from it; null or empty input shows nothing.
        /// </summary>
        private void ShowNoPermissionMsg(string noPermissionMessage)
        {
            string title = null;
            string tips = null;

            if (!string.IsNullOrEmpty(noPermissionMessage))
            {
                int ind = noPermissionMessage.IndexOf("\r\n");
                if (ind >= 0)
                {
                    title = noPermissionMessage.Substring(0, ind);

                    if (ind + 2 < noPermissionMessage.Length)
                    {
                        tips = noPermissionMessage.Substring(ind + 2);
                    }
                    else
                    {
                        tips = "";
                    }
                }
                else
                {
                    title = noPermissionMessage;
                    tips = "";

                }

                try
                {
                    PotTrialForm form = new PotTrialForm();
                    form.TopMost = true;

                    if (title != null && tips != null)
                    {
                        form.TitleText = title;
                        form.TipsText = tips;
                    }

                    form.ShowDialog();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Used by classroomBox_SelectedValueChanged to prefill clone targets; it may be replaced
        /// at any time.
        /// </summary>
        public void SetCloneData(CloneData cloneData)
        {
            this.cloneData = cloneData;
        }

        /// <summary>
        /// Asks cloneData with its own environment index and user ID; returns null when no clone
        /// data has been set.
        /// </summary>
        private List<string> GetCloneClassrooms(string classroomID)
        {
            if (this.cloneData != null)
            {
                return this.cloneData.GetCloneClassroomIDsByClassroomID(classroomID, this.cloneData.EnvIndex, this.cloneData.UserID);
            }

            return null;
        }

        /// <summary>
        /// Pointing at the help icon reveals the help panel.
        /// </summary>
        private void CloneHelpPicBox_MouseEnter(object sender, EventArgs e)
        {
            this.CloneHelpPanel.Visible = true;
        }

        /// <summary>
        /// Attached to the icon, the panel, its label and the count label. The pointer is mapped
        /// into OptionPanel coordinates, and the panel stays open while the pointer is over the
        /// clone link, the icon or the panel itself; edges are half-open, so Right and Bottom count
        /// as outside.
        /// </summary>
        private void CloneHelpPicBox_MouseLeave(object sender, EventArgs e)
        {
            var pt = this.OptionPanel.PointToClient(Control.MousePosition);

            if (pt.X >= this.label_SelectCloneClassesBtn.Left && pt.Y >= this.label_SelectCloneClassesBtn.Top && pt.X < this.label_SelectCloneClassesBtn.Right && pt.Y < this.label_SelectCloneClassesBtn.Bottom)
            {
                return;
            }

            if (pt.X >= this.CloneHelpPicBox.Left && pt.Y >= this.CloneHelpPicBox.Top && pt.X < this.CloneHelpPicBox.Right && pt.Y < this.CloneHelpPicBox.Bottom)
            {
                return;
            }

            if (pt.X >= this.CloneHelpPanel.Left && pt.Y >= this.CloneHelpPanel.Top && pt.X < this.CloneHelpPanel.Right && pt.Y < this.CloneHelpPanel.Bottom)
            {
                return;
            }

            this.CloneHelpPanel.Visible = false;
        }
        #endregion
    }
}
