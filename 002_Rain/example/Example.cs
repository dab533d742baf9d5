/*
 * Runs the classroom chooser against a ClassroomServer built from a courses JSON file and prints
 * what the chooser hands back. Main reads the arguments and wires each server call and host
 * callback into the chooser through its SetAction_ methods. It can jump straight to the
 * new-classroom page, then shows the dialog modally. Afterwards it prints the dialog result, the
 * lesson's fields when there is one, and ShowSlidesChecked.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using Rain;
using Newtonsoft.Json;
using Rain.Conf;
using Rain.Data;
using Rain.Data.Lesson;
using Rain.Lesson;
using Stubs;

namespace RainExample
{
    /// <summary>
    /// Plays the host program: it opens the classroom chooser on the stand-in classroom server
    /// and prints what the chooser hands back.
    /// </summary>
    static class Example
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Without the courses file there is nothing to serve, so the usage line is printed and
            // exit code 2 is returned.
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: Example COURSES.json [CULTURE] [--bluetooth] [--new-classroom COURSE_ID]");
                return 2;
            }

            // The culture is optional and positional: a second argument starting with "--" is a
            // flag, so "Example a.json --bluetooth" keeps the default culture.
            if (args.Length > 1 && !args[1].StartsWith("--"))
            {
                ResourcesManager.CurrentResourcesCulture = new CultureInfo(args[1]);
            }

            FuncStatus.IsCloneClassesSupported = true;
            ClassroomServer server = new ClassroomServer(args[0]);

            // Index 0 always holds the courses file, so only a later position turns Bluetooth mode
            // on.
            using (ClassroomChooser chooser = new ClassroomChooser(Array.IndexOf(args, "--bluetooth") > 0))
            {
                chooser.OnLog += (logText, logLevel, filename) => Console.WriteLine("Log " + logLevel + ": " + logText);
                chooser.RequestWorkingAreaAction += () => Screen.PrimaryScreen.WorkingArea;
                // Each picture is fetched synchronously with its own WebClient, which is disposed
                // after that one download.
                chooser.SetAction_GetPicData(url =>
                {
                    using (WebClient client = new WebClient())
                    {
                        return client.DownloadData(url);
                    }
                });
                chooser.SetAction_GetDefaultTitle(() => "Lesson of " + DateTime.Now.ToString("yyyy-MM-dd"));
                chooser.SetAction_IsNetworkOK(server.IsNetworkOK);
                chooser.SetAction_RequestClassroomList(server.RequestClassroomList);
                chooser.SetAction_RequestNewCourse(server.RequestNewCourse);
                chooser.SetAction_RequestNewClassroom(server.RequestNewClassroom);
                chooser.SetAction_RequestNewLesson(server.RequestNewLesson);
                chooser.SetAction_CheckPermission(server.CheckPermission);

                // The course ID is the argument after the flag: "--new-classroom physics" picks
                // the listed course whose ID is physics. The page is chosen before ShowDialog, so
                // the dialog opens on it.
                int newClassroom = Array.IndexOf(args, "--new-classroom");
                if (newClassroom > 0)
                {
                    // The host opens the new-classroom page for one of the courses that the server lists.
                    CoursesRet courses = JsonConvert.DeserializeObject<CoursesRet>(server.RequestClassroomList().Response);
                    chooser.ContentAction(ClassroomChooser.NEW_CLASSROOM, courses.data.Courses.Find(course => course.ID == args[newClassroom + 1]));
                }

                Console.WriteLine("DialogResult: " + chooser.ShowDialog());
                RainLessonBase lesson = chooser.ActivingLesson;
                if (lesson != null)
                {
                    Console.WriteLine("Title: " + lesson.Title);
                    Console.WriteLine("ClassroomID: " + lesson.ClassroomID);
                    Console.WriteLine("LessonID: " + lesson.LessonID);
                    Console.WriteLine("Token: " + lesson.Token);
                    Console.WriteLine("Clone: " + lesson.Clone + " " + string.Join(",", lesson.CloneClassrooms));
                }

                Console.WriteLine("ShowSlidesChecked: " + chooser.ShowSlidesChecked);
            }

            return 0;
        }
    }
}
