using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Rain;
using Rain.Lesson;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Drives the dialogs as a user would: opens the chooser on the stand-in server, pumps its
    /// messages, and closes every message box it opens, keeping their texts.
    /// </summary>
    static class Ui
    {
        public static readonly string Build = Path.GetDirectoryName(typeof(Ui).Assembly.Location);

        public static readonly List<string> MessageBoxes = new List<string>();

        /// <summary>
        /// What each trial dialog showed: its title, its tips, whether the tips stand where the
        /// title does, and whether it has a QR image.
        /// </summary>
        public static readonly List<string[]> TrialDialogs = new List<string[]>();

        /// <summary>
        /// The button that closes the trial dialog: "OKBtn" or "CancelBtn".
        /// </summary>
        public static string TrialDialogButton = "OKBtn";

        /// <summary>
        /// What the user does while the trial dialog is open, before it is read and closed.
        /// </summary>
        public static Action WhileTrialDialogIsOpen;

        private static System.Windows.Forms.Timer closer;

        public static string Data(string name)
        {
            return Path.Combine(Build, "../tests/data/" + name);
        }

        /// <summary>
        /// Opens a chooser wired to the server as the host wires it, and waits for its first page.
        /// </summary>
        public static ClassroomChooser Open(ClassroomServer server, bool isBluetooth = false, ClassroomChooser.RequestNewLessonHandler requestNewLesson = null)
        {
            StartClosingMessageBoxes();
            ClassroomChooser chooser = new ClassroomChooser(isBluetooth);
            chooser.SetAction_GetPicData(url => File.ReadAllBytes(new Uri(url).LocalPath));
            chooser.SetAction_GetDefaultTitle(() => "Host title");
            chooser.SetAction_IsNetworkOK(server.IsNetworkOK);
            chooser.SetAction_RequestClassroomList(server.RequestClassroomList);
            chooser.SetAction_RequestNewCourse(server.RequestNewCourse);
            chooser.SetAction_RequestNewClassroom(server.RequestNewClassroom);
            chooser.SetAction_RequestNewLesson(requestNewLesson ?? server.RequestNewLesson);
            chooser.SetAction_CheckPermission(server.CheckPermission);
            return chooser;
        }

        public static void StartClosingMessageBoxes()
        {
            MessageBoxes.Clear();
            TrialDialogs.Clear();
            if (closer == null)
            {
                closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (sender, e) =>
                {
                    List<Form> forms = new List<Form>();
                    foreach (Form form in Application.OpenForms)
                    {
                        forms.Add(form);
                    }

                    foreach (Form form in forms)
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            MessageBoxes.Add((string)text.GetValue(form));
                            form.Close();
                        }

                        if (form is PotTrialForm && form.Visible)
                        {
                            if (WhileTrialDialogIsOpen != null)
                            {
                                WhileTrialDialogIsOpen();
                            }

                            Label title = Field<Label>(form, "TitleLabel");
                            Label tips = Field<Label>(form, "TipsLabel");
                            TrialDialogs.Add(new[] { title.Text, tips.Text, (tips.Top == title.Top).ToString(), (Field<PictureBox>(form, "QRCodePicBox").Image != null).ToString() });
                            Click(Field<Button>(form, TrialDialogButton));
                        }
                    }
                };
                closer.Start();
            }
        }

        /// <summary>
        /// Pumps messages until the condition holds, failing after ten seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    Assert.Fail("Timed out waiting for " + what);
                }

                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static T Page<T>(ClassroomChooser chooser, int index)
        {
            return (T)(object)Field<UserControl[]>(chooser, "pages")[index];
        }

        /// <summary>
        /// Checks or unchecks a tree node as the user does, with the space key.
        /// </summary>
        public static void Check(TreeNode node)
        {
            node.TreeView.SelectedNode = node;
            typeof(TreeView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.TreeView, new object[] { new KeyEventArgs(Keys.Space) });
        }

        /// <summary>
        /// Clicks a control the way a mouse click reaches its Click handlers.
        /// </summary>
        public static void Click(Control control)
        {
            if (control is Button)
            {
                ((Button)control).PerformClick();
                return;
            }

            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
