/*
 * NUnit tests that drive a ClassroomChooser through its classroom list page. They cover filling
 * the course and classroom boxes, list replies that are refused or fail, starting a lesson and the
 * checks before it, and a failed lesson request. They also cover the window's placement, logging
 * and close guard. Each test hands its chooser to Show, which stores it and its ClassroomList
 * page, and then works that page's controls by field name. TearDown disposes whichever chooser
 * Show last stored, so every test must call Show.
 */
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using Rain.Data;
using Rain.Data.Lesson;
using Rain.Lesson;
using Stubs;

namespace Tests
{
    /// <summary>
    /// The chooser's course list, starting a lesson, and the window.
    /// </summary>
    [TestFixture]
    public class ClassroomChooserTests
    {
        private ClassroomServer server;
        private ClassroomChooser chooser;
        private ClassroomList list;

        [SetUp]
        public void SetUp()
        {
            this.server = new ClassroomServer(Ui.Data("courses.json"));
        }

        [TearDown]
        public void TearDown()
        {
            this.chooser.Close();
            this.chooser.Dispose();
        }

        private void Show(ClassroomChooser shown)
        {
            this.chooser = shown;
            this.list = Ui.Page<ClassroomList>(shown, ClassroomChooser.CLASSROOM_LIST);
            shown.Show();
            // The condition also becomes true once the dialog has a result, because a refused list
            // cancels without ever filling the classroom box.
            Ui.WaitFor(() => this.Control<ComboBox>("classroomBox").Items.Count > 0 || shown.DialogResult != DialogResult.None, "the course list");
        }

        private T Control<T>(string name)
        {
            return Ui.Field<T>(this.list, name);
        }

        /// <summary>
        /// Callers pass math classrooms, which belong to the course selected on opening; choosing
        /// another course changes classroomBox's contents, as the opening test shows.
        /// </summary>
        private void StartLesson(string classroomID, string title)
        {
            this.Control<ComboBox>("classroomBox").SelectedValue = classroomID;
            this.Control<TextBox>("titleTextBox").Text = title;
            Ui.Click(this.Control<Button>("okBtn"));
        }

        [Test]
        public void OpeningFillsTheBoxesAndSelectsTheRememberedClassroom()
        {
            this.Show(Ui.Open(this.server));
            ComboBox courseBox = this.Control<ComboBox>("courseBox");
            ComboBox classroomBox = this.Control<ComboBox>("classroomBox");

            Assert.AreEqual(new[] { "Mathematics", "Physics", "Empty course" }, new[] { courseBox.GetItemText(courseBox.Items[0]), courseBox.GetItemText(courseBox.Items[1]), courseBox.GetItemText(courseBox.Items[2]) });
            // math-b is the remembered choice rather than the first entry, and the title arrives
            // prefilled.
            Assert.AreEqual("math-b", classroomBox.SelectedValue);
            Assert.AreEqual("Host title", this.Control<TextBox>("titleTextBox").Text);

            courseBox.SelectedValue = "physics";
            Assert.AreEqual("Lab 1", classroomBox.GetItemText(classroomBox.SelectedItem));
            Assert.IsFalse(this.Control<Button>("AddClassroomButton").Visible);
            _Course physics = (_Course)courseBox.SelectedItem;
            // The logo becomes available after the list, so the test waits for it before checking
            // its 48 by 24 size.
            Ui.WaitFor(() => physics.UniversityLogoHasValue, "the pro course's logo");
            Assert.AreEqual(new Size(48, 24), physics.UniversityLogoImage.Size);
        }

        /// <summary>
        /// There are three failing replies. A reply with code 401 shows its own msg, while text
        /// that is not JSON or a call that is not OK falls back to the generic message. Each one
        /// ends the dialog with Cancel.
        /// </summary>
        [TestCase(true, "{\"code\":401,\"msg\":\"Please sign in again.\"}", "Please sign in again.")]
        [TestCase(true, "not JSON", "Your courses and classrooms could not be loaded.")]
        [TestCase(false, null, "Your courses and classrooms could not be loaded.")]
        public void AListThatIsRefusedOrFailsShowsAnErrorAndCancels(bool ok, string response, string message)
        {
            Ui.StartClosingMessageBoxes();
            ClassroomChooser refused = new ClassroomChooser();
            refused.SetAction_RequestClassroomList(() => new CallRet { OK = ok, StatusCode = HttpStatusCode.OK, Response = response });
            this.Show(refused);

            Assert.AreEqual(DialogResult.Cancel, refused.DialogResult);
            Assert.AreEqual(new[] { message }, Ui.MessageBoxes);
        }

        [Test]
        public void StartingALessonClosesWithTheServersLesson()
        {
            this.Show(Ui.Open(this.server));
            this.Control<CheckBox>("F5checkBox").Checked = false;
            // The padded title " Fractions " is expected back as "Fractions", so surrounding
            // spaces are trimmed.
            this.StartLesson("math-c", " Fractions ");
            Ui.WaitFor(() => this.chooser.DialogResult == DialogResult.OK, "the dialog to close with OK");

            // The lesson's ID and token must be the ones the server recorded; with no extra
            // classes chosen, Clone is 0 and CloneClassrooms is empty.
            Lesson started = this.server.Lessons[0];
            RainLessonBase lesson = this.chooser.ActivingLesson;
            Assert.AreEqual("Fractions", lesson.Title);
            Assert.AreEqual("math-c", lesson.ClassroomID);
            Assert.AreEqual(started.ID, lesson.LessonID);
            Assert.AreEqual(started.Token, lesson.Token);
            Assert.AreEqual(0, lesson.Clone);
            Assert.IsEmpty(lesson.CloneClassrooms);
            Assert.IsFalse(this.chooser.ShowSlidesChecked);
        }

        [Test]
        public void StartingNeedsAClassroomATitleAndTheNetwork()
        {
            this.Show(Ui.Open(this.server));
            // A title made only of spaces counts as missing.
            this.StartLesson("math-a", "  ");
            Ui.WaitFor(() => Ui.MessageBoxes.Count == 1, "the missing title");
            Assert.AreEqual("Please enter a lesson title.", Ui.MessageBoxes[0]);

            // With Online set to false, the same valid attempt ends in the network message
            // instead.
            this.server.Online = false;
            this.StartLesson("math-a", "Fractions");
            Ui.WaitFor(() => Ui.MessageBoxes.Count == 2, "the network error");
            Assert.AreEqual("No network connection. Please check the network.", Ui.MessageBoxes[1]);

            this.Control<ComboBox>("courseBox").SelectedValue = "empty";
            ComboBox classroomBox = this.Control<ComboBox>("classroomBox");
            Assert.AreEqual("No classroom yet, please add one", classroomBox.GetItemText(classroomBox.SelectedItem));
            Assert.IsFalse(this.Control<Button>("okBtn").Enabled);

            // None of the three attempts reached the server or closed the dialog.
            Assert.IsEmpty(this.server.Lessons);
            Assert.AreEqual(DialogResult.None, this.chooser.DialogResult);
        }

        [Test]
        public void AFailedRequestKeepsTheDialogOpen()
        {
            // HTTP succeeds but the body carries code 500, so the failure is read from the reply's
            // code and its msg is what the user sees.
            this.Show(Ui.Open(this.server, false, (classroomID, title, clone, cloneClassrooms) => new CallRet { OK = true, StatusCode = HttpStatusCode.OK, Response = "{\"code\":500,\"msg\":\"The lesson could not be created.\"}" }));
            this.StartLesson("math-a", "Fractions");
            Ui.WaitFor(() => Ui.MessageBoxes.Count == 1, "the server's message");

            Assert.AreEqual("The lesson could not be created.", Ui.MessageBoxes[0]);
            // The OK button must come back on after the failure, leaving the dialog open and
            // without a lesson.
            Ui.WaitFor(() => this.Control<Button>("okBtn").Enabled, "OK to be enabled again");
            Assert.AreEqual(DialogResult.None, this.chooser.DialogResult);
            Assert.IsNull(this.chooser.ActivingLesson);
        }

        [Test]
        public void TheWindowCentresOnTheHostsAreaLogsAndRefusesToCloseWhileRefreshing()
        {
            ClassroomChooser opened = Ui.Open(this.server, true);
            opened.RequestWorkingAreaAction += () => new Rectangle(100, 50, 800, 600);
            List<string> log = new List<string>();
            opened.OnLog += (logText, logLevel, filename) => { lock (log) { log.Add(logLevel + " " + logText); } };
            this.Show(opened);

            // The expected bounds centre a 560 by 333 window in the host's area: 100 + (800 − 560)
            // / 2 = 220 and 50 + (600 − 333) / 2 = 183, with half of 267 rounded down.
            Assert.AreEqual(new Rectangle(220, 183, 560, 333), opened.Bounds);
            Assert.AreEqual(FormBorderStyle.None, opened.FormBorderStyle);
            Assert.IsTrue(this.Control<Label>("lblBluetoothTips").Visible);
            lock (log)
            {
                CollectionAssert.Contains(log, "INFO Reset ComboBox of my Courses.");
            }

            PropertyInfo refreshing = typeof(ClassroomChooser).GetProperty("RefreshingUI", BindingFlags.NonPublic | BindingFlags.Instance);
            // RefreshingUI is not public, so reflection sets it; while it is true, Close leaves
            // the window visible. It is reset afterwards so TearDown's Close can close the window.
            refreshing.SetValue(opened, true, null);
            opened.Close();
            Assert.IsTrue(opened.Visible);
            refreshing.SetValue(opened, false, null);
        }
    }
}
