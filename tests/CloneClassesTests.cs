/*
 * NUnit tests for choosing extra classes to teach alongside the opened classroom. They cover the
 * trial dialog shown on refusal, the dialog itself, the selection tree's rules and limit, the
 * "pro" permission, and preselection from saved CloneData. SetUp turns on
 * FuncStatus.IsCloneClassesSupported and builds a fresh ClassroomServer; tests that must get past
 * the refusal call GrantCloneClasses first. Open builds the chooser and picks the course and
 * classroom, OpenTree shows the tree panel, and Node finds entries in the tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using Rain;
using Rain.Conf;
using Rain.Lesson;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Extra classes and the trial dialog.
    /// </summary>
    [TestFixture]
    public class CloneClassesTests
    {
        /// <summary>
        /// The constant holds literal backslash-r backslash-n pairs, and the assertion expects them
        /// as real line breaks in the dialog text.
        /// </summary>
        private const string Refusal = "Extra classes are a paid feature.\\r\\nAsk for a trial to teach up to 3 more classes at once.";

        private ClassroomServer server;
        private ClassroomChooser chooser;
        private ClassroomList list;

        [SetUp]
        public void SetUp()
        {
            FuncStatus.IsCloneClassesSupported = true;
            this.server = new ClassroomServer(Ui.Data("courses.json"));
        }

        [TearDown]
        public void TearDown()
        {
            // These are static settings shared by every test, so they are put back to their
            // defaults whatever a test changed.
            FuncStatus.IsCloneClassesSupported = false;
            Ui.TrialDialogButton = "OKBtn";
            if (this.chooser != null)
            {
                this.chooser.Close();
                this.chooser.Dispose();
            }
        }

        private void Open(string classroomID, CloneData cloneData = null)
        {
            this.chooser = Ui.Open(this.server);
            this.chooser.SetCloneData(cloneData);
            this.list = Ui.Page<ClassroomList>(this.chooser, ClassroomChooser.CLASSROOM_LIST);
            this.chooser.Show();
            Ui.WaitFor(() => this.Control<ComboBox>("classroomBox").Items.Count > 0, "the course list");
            // The course ID is the part before the dash, so physics-2 gives physics. The course is
            // set first because the classroom box holds that course's classrooms.
            this.Control<ComboBox>("courseBox").SelectedValue = classroomID.Split('-')[0];
            this.Control<ComboBox>("classroomBox").SelectedValue = classroomID;
        }

        private T Control<T>(string name)
        {
            return Ui.Field<T>(this.list, name);
        }

        private TreeView OpenTree()
        {
            Ui.Click(this.Control<Label>("label_SelectCloneClassesBtn"));
            Assert.IsTrue(this.Control<Panel>("panel_SelectCloneClasses").Visible);
            return this.Control<TreeView>("CloneClassTreeView");
        }

        /// <summary>
        /// Course nodes are matched by Tag, not Text, because Text gains a count such as
        /// "Mathematics (1)" once classes are checked. Classrooms are matched by their visible
        /// Text. The method returns null when no course node has that Tag.
        /// </summary>
        private static TreeNode Node(TreeView tree, string course, string classroom = null)
        {
            foreach (TreeNode courseNode in tree.Nodes)
            {
                if ((string)courseNode.Tag == course)
                {
                    return classroom == null ? courseNode : courseNode.Nodes[IndexOf(courseNode, classroom)];
                }
            }

            return null;
        }

        private static int IndexOf(TreeNode courseNode, string classroom)
        {
            for (int i = 0; i < courseNode.Nodes.Count; i++)
            {
                if (courseNode.Nodes[i].Text == classroom)
                {
                    return i;
                }
            }

            return -1;
        }

        [Test]
        public void ARefusalOpensTheTrialDialogWithTheServersMessage()
        {
            this.Open("math-a");
            Ui.Click(this.Control<Label>("label_SelectCloneClassesBtn"));
            Ui.WaitFor(() => Ui.TrialDialogs.Count == 1, "the trial dialog");

            // Without GrantCloneClasses the click is refused: the trial dialog carries the
            // server's message and the tree panel stays hidden.
            Assert.AreEqual(new[] { "", Refusal.Replace("\\r\\n", "\r\n"), "True", "True" }, Ui.TrialDialogs[0]);
            Assert.IsFalse(this.Control<Panel>("panel_SelectCloneClasses").Visible);
        }

        [Test]
        public void TheTrialDialogShowsItsTextsOrTheOverridesAndClosesWithItsButtons()
        {
            Ui.StartClosingMessageBoxes();
            using (PotTrialForm trial = new PotTrialForm())
            {
                // With the default button setting the dialog closes with OK.
                Assert.AreEqual(DialogResult.OK, trial.ShowDialog());
            }

            Ui.TrialDialogButton = "CancelBtn";
            using (PotTrialForm trial = new PotTrialForm())
            {
                // TitleText and TipsText are not public, so reflection sets them. The second
                // recorded dialog shows these overrides where the first shows the defaults.
                typeof(PotTrialForm).GetProperty("TitleText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trial, "Teach more classes", null);
                typeof(PotTrialForm).GetProperty("TipsText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trial, "Ask us for a trial.", null);
                Assert.AreEqual(DialogResult.Cancel, trial.ShowDialog());
            }

            Assert.AreEqual(new[] { "Try the pro edition", "Extra classes are a pro feature. Scan the code to ask for a trial.", "False", "True" }, Ui.TrialDialogs[0]);
            Assert.AreEqual(new[] { "Teach more classes", "Ask us for a trial.", "False", "True" }, Ui.TrialDialogs[1]);
        }

        [Test]
        public void TwoChosenExtraClassesStartTheLessonWithClone()
        {
            // A null grant gives the permission without the course restriction that the "pro"
            // grant adds further down.
            this.server.GrantCloneClasses(null);
            this.Open("math-a");
            TreeView tree = this.OpenTree();
            Ui.Check(Node(tree, "Mathematics", "Class B"));
            Ui.Check(Node(tree, "Physics", "Lab 1"));
            Ui.Click(this.Control<Label>("label_CloneClassroomReturn"));

            Assert.IsFalse(this.Control<Panel>("panel_SelectCloneClasses").Visible);
            // The count leaves out the opened classroom, so Class B and Lab 1 give 2.
            Assert.AreEqual("2 extra classes", this.Control<Label>("lblSelectedClassCount").Text);
            this.Control<TextBox>("titleTextBox").Text = "Joint lesson";
            Ui.Click(this.Control<Button>("okBtn"));
            Ui.WaitFor(() => this.chooser.DialogResult == DialogResult.OK, "the lesson");

            // Clone becomes 1 once extras are chosen, and CloneClassrooms lists their IDs in tree
            // order (Class B as math-b, Lab 1 as physics-1). This holds on both the chooser's
            // lesson and the server's record.
            Assert.AreEqual(1, this.chooser.ActivingLesson.Clone);
            Assert.AreEqual(new[] { "math-b", "physics-1" }, this.chooser.ActivingLesson.CloneClassrooms);
            Assert.AreEqual(1, this.server.Lessons[0].Clone);
            Assert.AreEqual(new[] { "math-b", "physics-1" }, this.server.Lessons[0].CloneClassrooms);
        }

        [Test]
        public void TheTreeLocksTheOwnClassroomAndAllowsAtMostThree()
        {
            this.server.GrantCloneClasses(null);
            this.Open("math-a");
            TreeView tree = this.OpenTree();
            TreeNode own = Node(tree, "Mathematics", "Class A");
            // The opened classroom starts checked and stays checked when toggled.
            Assert.IsTrue(own.Checked);
            Ui.Check(own);
            Assert.IsTrue(own.Checked);

            Ui.Check(Node(tree, "Mathematics", "Class B"));
            // The course text counts checked extras only, so Class A is not part of the (1).
            Assert.AreEqual("Mathematics (1)", Node(tree, "Mathematics").Text);
            Ui.Check(Node(tree, "Mathematics", "Class C"));
            Assert.IsTrue(Node(tree, "Mathematics").Checked);
            Assert.AreEqual("Mathematics (2)", Node(tree, "Mathematics").Text);

            // Two extras are already chosen, so checking the whole Physics course (Lab 1 and Lab
            // 2) would make four; it is refused and Lab 1 stays unchecked.
            Ui.Check(Node(tree, "Physics"));
            Assert.IsFalse(Node(tree, "Physics", "Lab 1").Checked);
            Ui.Check(Node(tree, "Physics", "Lab 1"));
            // Lab 1 is the third extra and reaches the limit. Lab 2 would be a fourth, so it stays
            // unchecked and is drawn gray.
            Ui.Check(Node(tree, "Physics", "Lab 2"));

            Assert.IsFalse(Node(tree, "Physics", "Lab 2").Checked);
            Assert.AreEqual("Physics (1)", Node(tree, "Physics").Text);
            Assert.AreEqual(System.Drawing.Color.Gray, Node(tree, "Physics", "Lab 2").ForeColor);
        }

        [Test]
        public void AProPermissionOffersOnlyCoursesWithALogo()
        {
            // With the "pro" grant only Physics is offered, both labs included, even though
            // physics-2 is the opened classroom.
            this.server.GrantCloneClasses("pro");
            this.Open("physics-2");
            TreeView tree = this.OpenTree();

            Assert.AreEqual(1, tree.Nodes.Count);
            Assert.AreEqual("Physics", tree.Nodes[0].Text);
            Assert.AreEqual(2, tree.Nodes[0].Nodes.Count);
        }

        [Test]
        public void SavedCloneDataPreselectsTheClassroomsExtraClasses()
        {
            this.server.GrantCloneClasses(null);
            // The record for math-a names math-c and physics-2, so the label already reads 2
            // before the tree opens, and exactly those nodes are checked.
            CloneRecord record = new CloneRecord { UserID = "teacher", EnvIndex = 1, ClassroomID = "math-a", CloneClassroomIDs = new List<string> { "math-c", "physics-2" } };
            this.Open("math-a", new CloneData { UserID = "teacher", EnvIndex = 1, CloneRecords = new List<CloneRecord> { record } });
            Assert.AreEqual("2 extra classes", this.Control<Label>("lblSelectedClassCount").Text);
            TreeView tree = this.OpenTree();

            Assert.IsTrue(Node(tree, "Mathematics", "Class C").Checked);
            Assert.IsFalse(Node(tree, "Mathematics", "Class B").Checked);
            Assert.IsTrue(Node(tree, "Physics", "Lab 2").Checked);
            Assert.AreEqual("Physics (1)", Node(tree, "Physics").Text);
        }
    }
}
