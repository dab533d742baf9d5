/*
 * NUnit tests that switch ResourcesManager.CurrentResourcesCulture between English and Chinese
 * while the chooser is open. They check that pages are relabelled without losing what the user
 * entered or chose. SetUp sets English before opening the chooser. TearDown restores English and
 * clears the trial-dialog hook, because both are static and would leak into later tests. On reads
 * a named control from the chooser page given by its page constant.
 */
using System.Globalization;
using System.Windows.Forms;
using NUnit.Framework;
using Rain;
using Rain.Lesson;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Switching the dialogs' language while they are open.
    /// </summary>
    [TestFixture]
    public class CultureTests
    {
        /// <summary>
        /// These shared cultures are used both to switch the language and to restore it.
        /// </summary>
        private static readonly CultureInfo English = new CultureInfo("en");
        private static readonly CultureInfo Chinese = new CultureInfo("zh-CN");

        private ClassroomChooser chooser;

        [SetUp]
        public void SetUp()
        {
            ResourcesManager.CurrentResourcesCulture = English;
            this.chooser = Ui.Open(new ClassroomServer(Ui.Data("courses.json")));
            this.chooser.Show();
            Ui.WaitFor(() => this.On<ComboBox>(ClassroomChooser.CLASSROOM_LIST, "classroomBox").Items.Count > 0, "the course list");
        }

        [TearDown]
        public void TearDown()
        {
            Ui.WhileTrialDialogIsOpen = null;
            this.chooser.Close();
            this.chooser.Dispose();
            ResourcesManager.CurrentResourcesCulture = English;
        }

        private T On<T>(int page, string name)
        {
            return Ui.Field<T>(Ui.Page<UserControl>(this.chooser, page), name);
        }

        [Test]
        public void TheListIsRelabelledBothWaysAndKeepsWhatWasChosen()
        {
            this.On<ComboBox>(ClassroomChooser.CLASSROOM_LIST, "courseBox").SelectedValue = "physics";
            this.On<ComboBox>(ClassroomChooser.CLASSROOM_LIST, "classroomBox").SelectedValue = "physics-2";
            this.On<TextBox>(ClassroomChooser.CLASSROOM_LIST, "titleTextBox").Text = "Optics";
            this.On<CheckBox>(ClassroomChooser.CLASSROOM_LIST, "F5checkBox").Checked = false;

            // The assertions follow the assignment directly, so relabelling is expected to be done
            // by the time the setter returns. The selections, the typed title and the unchecked
            // slides box must all survive it.
            ResourcesManager.CurrentResourcesCulture = Chinese;
            Assert.AreEqual("课程", this.On<Label>(ClassroomChooser.CLASSROOM_LIST, "courseLabel").Text);
            Assert.AreEqual("选择上课的教室", this.On<Label>(ClassroomChooser.CLASSROOM_LIST, "Tips").Text);
            Assert.AreEqual("physics", this.On<ComboBox>(ClassroomChooser.CLASSROOM_LIST, "courseBox").SelectedValue);
            Assert.AreEqual("physics-2", this.On<ComboBox>(ClassroomChooser.CLASSROOM_LIST, "classroomBox").SelectedValue);
            Assert.AreEqual("Optics", this.On<TextBox>(ClassroomChooser.CLASSROOM_LIST, "titleTextBox").Text);
            Assert.IsFalse(this.chooser.ShowSlidesChecked);

            ResourcesManager.CurrentResourcesCulture = English;
            Assert.AreEqual("Course", this.On<Label>(ClassroomChooser.CLASSROOM_LIST, "courseLabel").Text);
            Assert.AreEqual("Choose the classroom for this lesson", this.On<Label>(ClassroomChooser.CLASSROOM_LIST, "Tips").Text);
        }

        [Test]
        public void TheNewCoursePageKeepsATypedNameAndTheTrialDialogIsRelabelled()
        {
            // This is the same request the welcome page's new-course button makes.
            this.chooser.ContentAction(ClassroomChooser.NEW_COURSE, null);
            this.On<TextBox>(ClassroomChooser.NEW_COURSE, "courseNameTb").Text = "Chemistry";
            ResourcesManager.CurrentResourcesCulture = Chinese;

            Assert.AreEqual("课程名称", this.On<Label>(ClassroomChooser.NEW_COURSE, "courseNameLabel").Text);
            Assert.AreEqual("Chemistry", this.On<TextBox>(ClassroomChooser.NEW_COURSE, "courseNameTb").Text);

            ResourcesManager.CurrentResourcesCulture = English;
            // The culture changes while the dialog is shown, and the recorded title is the Chinese
            // one, not the English "Try the pro edition" seen in CloneClassesTests.
            Ui.WhileTrialDialogIsOpen = () => ResourcesManager.CurrentResourcesCulture = Chinese;
            using (PotTrialForm trial = new PotTrialForm())
            {
                trial.ShowDialog();
            }

            Assert.AreEqual("试用专业版", Ui.TrialDialogs[0][0]);
        }
    }
}
