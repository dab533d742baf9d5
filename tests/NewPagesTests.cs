/*
 * Each test builds a ClassroomServer over a JSON data file, opens a ClassroomChooser on it and
 * drives its pages through private controls looked up by name. It then checks the selected course
 * and classroom, the prompts recorded in Ui.MessageBoxes and the dialog result. Open has to run
 * before the page helpers, because they all read from this.chooser, and TearDown closes and
 * disposes whichever chooser the test left.
 */
using System.Windows.Forms;
using Newtonsoft.Json;
using NUnit.Framework;
using Rain.Data;
using Rain.Lesson;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Creating courses and classrooms, and the welcome page.
    /// </summary>
    [TestFixture]
    public class NewPagesTests
    {
        /// <summary>
        /// Set by Open, or directly by a test that has to act before the chooser is shown; TearDown
        /// needs chooser to be set.
        /// </summary>
        private ClassroomServer server;
        private ClassroomChooser chooser;

        private void Open(string courseFile)
        {
            this.server = new ClassroomServer(Ui.Data(courseFile));
            this.chooser = Ui.Open(this.server);
            this.chooser.Show();
            // Either page can come first: the course list fills when the file has courses, and the
            // welcome page gets a parent when it has none.
            Ui.WaitFor(() => this.ListBox("courseBox").Items.Count > 0 || this.Page(ClassroomChooser.WELCOME_PAGE).Parent != null, "the first page");
        }

        [TearDown]
        public void TearDown()
        {
            this.chooser.Close();
            this.chooser.Dispose();
        }

        private UserControl Page(int index)
        {
            return Ui.Page<UserControl>(this.chooser, index);
        }

        private ComboBox ListBox(string name)
        {
            // Both combo boxes live on the CLASSROOM_LIST page, so every lookup goes there
            // whatever page is showing.
            return Ui.Field<ComboBox>(this.Page(ClassroomChooser.CLASSROOM_LIST), name);
        }

        private T On<T>(int page, string name)
        {
            return Ui.Field<T>(this.Page(page), name);
        }

        private void Type(int page, string name, string text)
        {
            this.On<TextBox>(page, name).Text = text;
        }

        private void WaitForList()
        {
            Ui.WaitFor(() => this.Page(ClassroomChooser.CLASSROOM_LIST).Visible, "the course list");
        }

        private string Selected(string box)
        {
            // Compares the text the box shows for its selected item, so the tests can assert on
            // names instead of item objects.
            return this.ListBox(box).GetItemText(this.ListBox(box).SelectedItem);
        }

        [Test]
        public void ATakenCourseNameOffersTheNextFreeNameAndTheNewCourseIsSelected()
        {
            this.Open("courses.json");
            // courses.json already has a course called Mathematics, so the first OK asks to rename
            // the new course instead of adding it.
            Ui.Click(Ui.Field<Button>(this.Page(ClassroomChooser.CLASSROOM_LIST), "AddCourseButton"));
            Assert.IsTrue(this.Page(ClassroomChooser.NEW_COURSE).Visible);
            this.Type(ClassroomChooser.NEW_COURSE, "courseNameTb", "Mathematics");
            this.Type(ClassroomChooser.NEW_COURSE, "classNameTb", "Room 1");

            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "okBtn"));
            Assert.AreEqual("This course name is taken. Use \"Mathematics(2)\" instead?", this.On<Label>(ClassroomChooser.NEW_COURSE, "TipsLabel_Existed").Text);
            // Cancelling the rename hides the confirm panel and makes the options editable again,
            // without creating anything.
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "CancelBtn_NameChanged"));
            Assert.IsFalse(this.On<Panel>(ClassroomChooser.NEW_COURSE, "ConfirmPanel").Visible);
            Assert.IsTrue(this.On<Panel>(ClassroomChooser.NEW_COURSE, "OptionPanel").Enabled);

            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "okBtn"));
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "ConfirmBtn_NameChanged"));
            this.WaitForList();

            Assert.AreEqual("Mathematics(2)", this.Selected("courseBox"));
            Assert.AreEqual("Room 1", this.Selected("classroomBox"));
            // Four items means the renamed course was added to the three from courses.json, the
            // count that the test of the host's page also sees.
            Assert.AreEqual(4, this.ListBox("courseBox").Items.Count);
        }

        /// <summary>
        /// Lengths 0 and 98 are cases just outside the allowed range, while 6 and 9 are valid
        /// names, so each case breaks exactly one rule.
        /// </summary>
        [TestCase(0, 6, "Please enter a course name.")]
        [TestCase(9, 0, "Please enter a classroom name.")]
        [TestCase(98, 6, "The course name is too long.")]
        [TestCase(9, 98, "The classroom name is too long.")]
        public void ANewCourseNeedsNamesWithinTheLimit(int courseNameLength, int classroomNameLength, string message)
        {
            this.Open("courses.json");
            // Opens the new-course page directly with no course, the same page the add button
            // leads to.
            this.chooser.ContentAction(ClassroomChooser.NEW_COURSE, null);
            this.Type(ClassroomChooser.NEW_COURSE, "courseNameTb", new string('c', courseNameLength));
            this.Type(ClassroomChooser.NEW_COURSE, "classNameTb", new string('r', classroomNameLength));
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "okBtn"));

            Ui.WaitFor(() => Ui.MessageBoxes.Count == 1, "the prompt");
            Assert.AreEqual(message, Ui.MessageBoxes[0]);
            // After the prompt the page stays open, so the names can be corrected.
            Assert.IsTrue(this.Page(ClassroomChooser.NEW_COURSE).Visible);
        }

        [Test]
        public void AClassroomAddedToACourseComesFirstAndIsSelected()
        {
            this.Open("courses.json");
            // Adding a classroom takes the selected course, Mathematics, and locks its name, so
            // only the classroom name can be typed.
            Ui.Click(Ui.Field<Button>(this.Page(ClassroomChooser.CLASSROOM_LIST), "AddClassroomButton"));
            Assert.AreEqual("Mathematics", this.On<TextBox>(ClassroomChooser.NEW_COURSE, "courseNameTb").Text);
            Assert.IsFalse(this.On<TextBox>(ClassroomChooser.NEW_COURSE, "courseNameTb").Enabled);
            this.Type(ClassroomChooser.NEW_COURSE, "classNameTb", "Class A");

            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "okBtn"));
            // Confirming a rename means Class A is already taken in Mathematics, so the new
            // classroom becomes "Class A(2)", and index 0 shows it was put first.
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "ConfirmBtn_NameChanged"));
            this.WaitForList();

            Assert.AreEqual("Class A(2)", this.Selected("classroomBox"));
            Assert.AreEqual(0, this.ListBox("classroomBox").SelectedIndex);
        }

        [Test]
        public void TheHostsNewClassroomPageAddsAClassroomOrShowsTheServersRefusal()
        {
            this.Open("courses.json");
            // Course order follows courses.json: Mathematics first, Physics second.
            _Course mathematics = (_Course)this.ListBox("courseBox").Items[0];
            _Course physics = (_Course)this.ListBox("courseBox").Items[1];

            // The host's page is given a course object; for Physics the server refuses the new
            // classroom, and the page stays open.
            this.chooser.ContentAction(ClassroomChooser.NEW_CLASSROOM, physics);
            Assert.AreEqual("New classroom for Physics", this.On<Label>(ClassroomChooser.NEW_CLASSROOM, "Tips").Text);
            this.Type(ClassroomChooser.NEW_CLASSROOM, "classNameTb", "Lab 3");
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_CLASSROOM, "okBtn"));
            Ui.WaitFor(() => Ui.MessageBoxes.Count == 1, "the refusal");
            Assert.AreEqual("The classrooms of this course are managed by its school, so no classroom can be added here.", Ui.MessageBoxes[0]);
            Assert.IsTrue(this.Page(ClassroomChooser.NEW_CLASSROOM).Visible);

            this.chooser.ContentAction(ClassroomChooser.NEW_CLASSROOM, mathematics);
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_CLASSROOM, "okBtn"));
            // The empty name is caught before anything is sent, giving the second prompt.
            Ui.WaitFor(() => Ui.MessageBoxes.Count == 2, "the missing name");
            Assert.AreEqual("Please enter a classroom name.", Ui.MessageBoxes[1]);
            this.Type(ClassroomChooser.NEW_CLASSROOM, "classNameTb", "Class D");
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_CLASSROOM, "okBtn"));
            // Class D is free, so no rename step comes before the list returns.
            this.WaitForList();

            Assert.AreEqual("Mathematics", this.Selected("courseBox"));
            Assert.AreEqual("Class D", this.Selected("classroomBox"));
        }

        [Test]
        public void TheHostsNewClassroomPageOpenedBeforeTheListSelectsItsCourseOnce()
        {
            // Open is not used here, because the page has to be opened before Show and the list
            // has to be loaded.
            this.server = new ClassroomServer(Ui.Data("courses.json"));
            this.chooser = Ui.Open(this.server);
            // The course is taken from the server's own list response, so the page gets the
            // "empty" course from the data file rather than an item of the combo box.
            CoursesRet courses = JsonConvert.DeserializeObject<CoursesRet>(this.server.RequestClassroomList().Response);
            this.chooser.ContentAction(ClassroomChooser.NEW_CLASSROOM, courses.data.Courses.Find(course => course.ID == "empty"));
            this.chooser.Show();
            this.Type(ClassroomChooser.NEW_CLASSROOM, "classNameTb", "Room 1");
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_CLASSROOM, "okBtn"));
            // Waits on the classroom box, which fills only after the new classroom exists and the
            // list has loaded.
            Ui.WaitFor(() => this.ListBox("classroomBox").Items.Count > 0, "the course list");

            Assert.AreEqual("Empty course", this.Selected("courseBox"));
            Assert.AreEqual("Room 1", this.Selected("classroomBox"));
            // The count stays at three, so the course chosen before the list loaded was selected
            // and not added a second time.
            Assert.AreEqual(3, this.ListBox("courseBox").Items.Count);
        }

        [Test]
        public void TheNewClassroomPageGoesBackWhenItIsGivenNoCourse()
        {
            this.Open("courses.json");
            // A plain string is not a course, so the page shows one prompt and goes back to the
            // list while the chooser stays open with no result.
            this.chooser.ContentAction(ClassroomChooser.NEW_CLASSROOM, "Mathematics");

            Assert.AreEqual(new[] { "No course was given for the new classroom." }, Ui.MessageBoxes);
            Assert.IsTrue(this.Page(ClassroomChooser.CLASSROOM_LIST).Visible);
            Assert.AreEqual(DialogResult.None, this.chooser.DialogResult);
        }

        [Test]
        public void TheWelcomePageLeadsToTheFirstCourse()
        {
            // nocourse.json has no courses, so the chooser opens on the welcome page.
            this.Open("nocourse.json");
            Ui.Click(this.On<Button>(ClassroomChooser.WELCOME_PAGE, "newCourseBtn"));
            this.Type(ClassroomChooser.NEW_COURSE, "courseNameTb", "Biology");
            this.Type(ClassroomChooser.NEW_COURSE, "classNameTb", "Room 9");
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "okBtn"));
            this.WaitForList();

            Assert.AreEqual("Biology", this.Selected("courseBox"));
            Assert.AreEqual("Room 9", this.Selected("classroomBox"));
            // The list's OK button is enabled once a course with a classroom exists.
            Assert.IsTrue(Ui.Field<Button>(this.Page(ClassroomChooser.CLASSROOM_LIST), "okBtn").Enabled);
        }

        [Test]
        public void ClosingTheNewCoursePageOfTheWelcomePageCancels()
        {
            this.Open("nocourse.json");
            Ui.Click(this.On<Button>(ClassroomChooser.WELCOME_PAGE, "newCourseBtn"));
            // Going back from a new-course page reached from the welcome page has no list to
            // return to, so it cancels the chooser.
            Ui.Click(this.On<Button>(ClassroomChooser.NEW_COURSE, "GoBackBtn"));

            Assert.AreEqual(DialogResult.Cancel, this.chooser.DialogResult);
        }
    }
}
