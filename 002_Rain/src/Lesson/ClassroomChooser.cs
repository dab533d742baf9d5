/*
 * Shows a dialog form that holds four page controls in one panel and shows one at a time. Each
 * page is built once in the constructor with a reference back to this form. The form takes each
 * page's size and keeps its centre when it switches pages. Anything holding ContentAction can
 * switch the page and hand that page data. The host wires its callbacks through the SetAction_
 * methods after construction, and each method forwards the handler to the page that uses it. A
 * close is refused while RefreshingUI is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rain.Data.Lesson;
using Rain.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Rain.Definations;

namespace Rain.Lesson {
    public class ClassroomChooser : RainForms.ShadowForm {
        /// <summary>
        /// These delegates type the callbacks the host supplies; the forms never invoke them here
        /// and only pass them on to the pages.
        /// </summary>
        public delegate CallRet CheckPermissionHandler(string classroomID);
        public delegate byte[] DownloadDataHandler(string url);
        public delegate Rectangle GetAreaHandler();
        public delegate bool GetBoolHandler();
        public delegate string GetStringHandler();
        public delegate CallRet JsonPostHandler();
        public delegate CallRet RequestNewClassroomHandler(string courseID, string className);
        public delegate CallRet RequestNewCourseHandler(string courseName, string className);
        public delegate CallRet RequestNewLessonHandler(string classroomID, string lessonTitle, int clone, List<string> cloneClassrooms);

        /// <summary>
        /// While true, ClassroomChooser_FormClosing cancels any close attempt.
        /// </summary>
        internal bool RefreshingUI { get; set; }
        /// <summary>
        /// Set once a close gets past the RefreshingUI check; nothing here resets it.
        /// </summary>
        internal bool CloseRequested { get; set; }
        public bool Bluetooth { get; private set; }
        /// <summary>
        /// -1 means no page has been shown yet; setPage uses this to skip hiding a previous page.
        /// </summary>
        private int activePageIndex = -1;
        /// <summary>
        /// Indexed by the four constants below; the instances are reused for the form's lifetime
        /// rather than rebuilt on each switch.
        /// </summary>
        private UserControl[] pages = new UserControl[4];
        public const int CLASSROOM_LIST = 0;
        public const int NEW_COURSE = 1;
        public const int NEW_CLASSROOM = 2;
        public const int WELCOME_PAGE = 3;
        /// <summary>
        /// Routed to ContentChange, so a call with (NEW_COURSE, data) switches to that page and
        /// then passes data to it.
        /// </summary>
        public Action<int, object> ContentAction;
        private bool _mouseDown;
        private Point _mouseLocation_Screen = Point.Empty;
        private IContainer components = null;
        private Panel pagePanel;
        public event LogHandler OnLog;
        public ClassroomChooser(bool isBluetooth = false) {
            InitializeComponent();
            Bluetooth = isBluetooth;
            RefreshingUI = false;
            CloseRequested = false;

            SkinMobile = true; 

            this.ContentAction = ContentChange;
            pages[CLASSROOM_LIST] = new ClassroomList(this);
            pages[NEW_COURSE] = new NewCourse(this);
            pages[NEW_CLASSROOM] = new NewClassroom(this);
            pages[WELCOME_PAGE] = new NullCourseTip(this);
            // The handle does not exist yet, so setPage centres on the working area instead of
            // keeping an old centre.
            setPage(CLASSROOM_LIST);
        }


        public event GetAreaHandler RequestWorkingAreaAction;

        /// <summary>
        /// Returns false rather than throwing when the list page is missing or of another type.
        /// </summary>
        public bool ShowSlidesChecked {
            get { return pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList && (pages[CLASSROOM_LIST] as ClassroomList).F5checkBoxChecked; }
        }

        public RainLessonBase ActivingLesson {
            get {
                if (pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList)
                    return (pages[CLASSROOM_LIST] as ClassroomList).ActivingLesson;
                return null;
            }
        }

        /// <summary>
        /// Each SetAction_ method ignores a null action and subscribes with +=, so calling it twice
        /// adds the handler twice instead of replacing it.
        /// </summary>
        public void SetAction_GetPicData(DownloadDataHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).GetPicDataAction += action;
            }
        }

        public void SetAction_GetDefaultTitle(GetStringHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).GetDefaultTitleAction += action;
            }
        }

        public void SetAction_RequestClassroomList(JsonPostHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).RequestClassroomListAction += action;
            }
        }

        public void SetAction_IsNetworkOK(GetBoolHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).IsNetworkOKAction += action;
            }
        }

        public void SetAction_RequestNewLesson(RequestNewLessonHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).RequestNewLessonAction += action;
            }
        }

        public void SetAction_CheckPermission(CheckPermissionHandler action) {
            if (action != null && pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).CheckPermissionAction += action;
            }
        }

        /// <summary>
        /// Unlike the SetAction_ methods, this passes cloneData through even when it is null.
        /// </summary>
        public void SetCloneData(CloneData cloneData) {
            if (pages[CLASSROOM_LIST] != null && pages[CLASSROOM_LIST] is ClassroomList) {
                (pages[CLASSROOM_LIST] as ClassroomList).SetCloneData(cloneData);
            }
        }

        /// <summary>
        /// The same handler is attached to both the new-course and new-classroom pages.
        /// </summary>
        public void SetAction_RequestNewClassroom(RequestNewClassroomHandler action) {
            if (action != null && pages[NEW_COURSE] != null && pages[NEW_COURSE] is NewCourse) {
                (pages[NEW_COURSE] as NewCourse).RequestNewClassroomAction += action;
            }
            if (action != null && pages[NEW_CLASSROOM] != null && pages[NEW_CLASSROOM] is NewClassroom) {
                (pages[NEW_CLASSROOM] as NewClassroom).RequestNewClassroomAction += action;
            }
        }

        public void SetAction_RequestNewCourse(RequestNewCourseHandler action) {
            if (action != null && pages[NEW_COURSE] != null && pages[NEW_COURSE] is NewCourse) {
                (pages[NEW_COURSE] as NewCourse).RequestNewCourseAction += action;
            }
        }

        /// <summary>
        /// If the page is already active, setPage returns early but SetDataSource still runs, so a
        /// page can be refreshed with new data without switching.
        /// </summary>
        private void ContentChange(int page, object pageParam) {
            setPage(page);
            if (typeof(IDataSource).IsAssignableFrom(pages[page].GetType())) {
                (pages[page] as IDataSource).SetDataSource(pageParam);
            }
        }

        /// <summary>
        /// Indexes that are equal to the active page, negative, or 4 and above are ignored.
        /// </summary>
        public void setPage(int index) {
            if (index == activePageIndex) return;
            if (index < 0) return;
            if (index >= pages.Length) return;
            try {
                // The centre is captured before the resize. For example, a 560x333 form at
                // (100,100) has its centre at (380,266), and a 400x300 page then moves the form to
                // (180,116).
                Point oldCenter = Point.Empty;
                if (this.IsHandleCreated) {
                    oldCenter = new Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
                }

                UserControl page = pages[index];
                // A page is added to the panel only the first time it is shown; after that it is
                // only hidden and shown again.
                if (!pagePanel.Controls.Contains(page)) {
                    pagePanel.Controls.Add(page);
                }
                if (activePageIndex != -1) {
                    pages[activePageIndex].Visible = false;
                }
                //general form and page size
                this.Height = page.Height;
                this.Width = page.Width;
                page.Visible = true;


                if (this.IsHandleCreated) {
                    Point newLocation = new Point(oldCenter.X - this.Width / 2, oldCenter.Y - this.Height / 2);
                    if (this.Location != newLocation)
                        this.Location = newLocation;
                } else {
                    CenterOnWorkingArea();
                }

                // The index updates only after every step succeeds. If an exception is swallowed,
                // the old index is kept and the next call to the same index is not skipped.
                activePageIndex = index;
            } catch {

            }

        }

        /// <summary>
        /// With a working area at (0,0) sized 1920x1040 and a 560x333 form, integer division places
        /// the form at (680,353). The area's Left and Top offset the result for a non-primary area.
        /// </summary>
        private void CenterOnWorkingArea() {
            Rectangle screenSize = Rectangle.Empty;
            if (RequestWorkingAreaAction != null) {
                screenSize = RequestWorkingAreaAction();
            } else {
                screenSize = SystemInformation.WorkingArea;
            }
            SetDesktopLocation((screenSize.Width - this.Width) / 2 + screenSize.Left,
                (screenSize.Height - this.Height) / 2 + screenSize.Top);
        }

        /// <summary>
        /// The host subscribes RequestWorkingAreaAction only after the constructor has placed the
        /// first page, so the form is centred again once that area can be asked for.
        /// </summary>
        private void ClassroomChooser_Load(object sender, EventArgs e) {
            CenterOnWorkingArea();
        }

        /// <summary>
        /// Cancelling here keeps the form open while the UI is being refreshed; otherwise the close
        /// goes ahead and is recorded.
        /// </summary>
        private void ClassroomChooser_FormClosing(object sender, FormClosingEventArgs e) {

            if (RefreshingUI) {
                e.Cancel = true;
                return;
            }

            CloseRequested = true;

        }

        /// <summary>
        /// The drag methods must run in order: BeginDrag records the cursor, MoveWithMouse acts
        /// only while the drag is active, and EndDrag stops it.
        /// </summary>
        internal void BeginDrag() {
            _mouseLocation_Screen = Control.MousePosition;
            _mouseDown = true;
        }
        internal void EndDrag() {
            _mouseDown = false;
        }
        internal void MoveWithMouse() {
            if (_mouseDown) {
                Point _mousePos = Control.MousePosition;
                if (_mousePos != _mouseLocation_Screen) {

                    // The form moves by the cursor's change since the last call, and the stored
                    // position then advances so that deltas do not add up twice.
                    this.SetDesktopLocation(DesktopLocation.X + (_mousePos.X - _mouseLocation_Screen.X), DesktopLocation.Y + (_mousePos.Y - _mouseLocation_Screen.Y));
                    _mouseLocation_Screen = _mousePos;
                }
            }
        }

        /// <summary>
        /// Exceptions from log handlers are swallowed, so logging can never break the caller.
        /// </summary>
        public void Log(string logText, LogLevel logLevel = LogLevel.DEBUG, string filename = null) {
            try {
                if (OnLog != null)
                    OnLog(logText, logLevel, filename);
            } catch {

            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual so that the positions set by setPage and CenterOnWorkingArea are
        /// not overridden, and pagePanel fills the form so it follows each page's size.
        /// </summary>
        private void InitializeComponent() {
            this.pagePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(0, 0);
            this.pagePanel.Margin = new System.Windows.Forms.Padding(0);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(560, 333);
            this.pagePanel.TabIndex = 0;
            // 
            // ClassroomChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(560, 333);
            this.ControlBox = false;
            this.Controls.Add(this.pagePanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassroomChooser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClassroomChooser_FormClosing);
            this.Load += new System.EventHandler(this.ClassroomChooser_Load);
            this.ResumeLayout(false);
        }
    }
}
