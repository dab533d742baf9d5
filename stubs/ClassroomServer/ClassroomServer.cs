// Stand-in for the classroom web service that the product's host program calls for the
// chooser. It keeps courses, classrooms and lessons in memory, loaded from a JSON course file,
// and answers with the JSON bodies that the chooser reads. Extra classes are a paid feature:
// the permission answer is a refusal unless a test grants it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Rain.Data;

namespace Stubs
{
    /// <summary>
    /// A lesson started on the stand-in server.
    /// </summary>
    public class Lesson
    {
        public string ID { get; set; }

        public string Token { get; set; }

        public string Title { get; set; }

        public string ClassroomID { get; set; }

        public int Clone { get; set; }

        public List<string> CloneClassrooms { get; set; }
    }

    public class ClassroomServer
    {
        private const string CloneRefusal = "Extra classes are a paid feature.\r\nAsk for a trial to teach up to 3 more classes at once.";

        /// <summary>
        /// References are kept, so a course's CurrentClassroom is one of its own Classrooms.
        /// </summary>
        private static readonly JsonSerializerSettings AnswerSettings = new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects };

        private readonly _MyCourse myCourse;
        private string clonePermissionType;
        private bool clonePermitted;

        /// <summary>
        /// Loads a course file shaped as {"Courses":[{"ID","Name","Is_Pro","University_Logo",
        /// "Classrooms":[{"ID","Name"}],"CurrentClassroom":{"ID"}}]}.
        /// </summary>
        public ClassroomServer(string courseFile)
        {
            this.myCourse = JsonConvert.DeserializeObject<_MyCourse>(File.ReadAllText(courseFile)) ?? new _MyCourse();
            this.myCourse.Courses = this.myCourse.Courses ?? new List<_Course>();
            foreach (_Course course in this.myCourse.Courses)
            {
                course.Classrooms = course.Classrooms ?? new List<_Classroom>();
                if (course.University_Logo != null)
                {
                    // A logo path relative to the course file is served as a file:// URL.
                    course.University_Logo = new Uri(new Uri(Path.GetFullPath(courseFile)), course.University_Logo).AbsoluteUri;
                }

                if (course.CurrentClassroom != null)
                {
                    course.CurrentClassroom = course.Classrooms.Find(c => c.ID == course.CurrentClassroom.ID);
                }
            }

            this.Online = true;
            this.Lessons = new List<Lesson>();
        }

        /// <summary>
        /// Whether the server can be reached. A test may set it to false.
        /// </summary>
        public bool Online { get; set; }

        public List<Lesson> Lessons { get; private set; }

        /// <summary>
        /// Lets the account use extra classes. Only a test calls this; type "pro" limits them to
        /// courses with a university logo.
        /// </summary>
        public void GrantCloneClasses(string type)
        {
            this.clonePermitted = true;
            this.clonePermissionType = type;
        }

        public bool IsNetworkOK()
        {
            return this.Online;
        }

        public CallRet RequestClassroomList()
        {
            return Answer(0, null, this.myCourse);
        }

        public CallRet RequestNewCourse(string courseName, string className)
        {
            if (string.IsNullOrEmpty(courseName) || string.IsNullOrEmpty(className))
            {
                return Answer(400, "A course and a classroom need names.", null);
            }

            _Course course = new _Course(NewID(), courseName);
            _Classroom classroom = new _Classroom(NewID(), className);
            course.Classrooms = new List<_Classroom> { classroom };
            this.myCourse.Courses.Add(course);
            return Answer(0, null, new { Id = classroom.ID, CourseId = course.ID });
        }

        /// <summary>
        /// Adds a classroom in front of the course's others, and the course remembers it and is
        /// listed first. A pro course's classrooms are managed by its school, so adding one is
        /// forbidden.
        /// </summary>
        public CallRet RequestNewClassroom(string courseID, string className)
        {
            _Course course = this.myCourse.Courses.Find(c => c.ID == courseID);
            if (course == null)
            {
                return Answer(404, "No such course.", null);
            }

            if (course.Is_Pro)
            {
                CallRet forbidden = Answer(403, "The classrooms of a pro course are managed by its school.", null);
                forbidden.StatusCode = HttpStatusCode.Forbidden;
                return forbidden;
            }

            if (string.IsNullOrEmpty(className))
            {
                return Answer(400, "A classroom needs a name.", null);
            }

            _Classroom classroom = new _Classroom(NewID(), className);
            course.Classrooms.Insert(0, classroom);
            course.CurrentClassroom = classroom;
            this.myCourse.Courses.Remove(course);
            this.myCourse.Courses.Insert(0, course);
            return Answer(0, null, new { Id = classroom.ID, CourseId = course.ID });
        }

        /// <summary>
        /// Starts a lesson in a known classroom, which the course then remembers. Extra classes
        /// are refused without permission.
        /// </summary>
        public CallRet RequestNewLesson(string classroomID, string lessonTitle, int clone, List<string> cloneClassrooms)
        {
            _Course course = this.myCourse.Courses.Find(c => c.Classrooms.Exists(r => r.ID == classroomID));
            if (course == null)
            {
                return Answer(404, "No such classroom.", null);
            }

            if (clone != 0 && !this.clonePermitted)
            {
                return Answer(403, CloneRefusal, null);
            }

            Lesson lesson = new Lesson { ID = NewID(), Token = Guid.NewGuid().ToString("N"), Title = lessonTitle, ClassroomID = classroomID, Clone = clone, CloneClassrooms = new List<string>(cloneClassrooms ?? new List<string>()) };
            this.Lessons.Add(lesson);
            course.CurrentClassroom = course.Classrooms.Find(r => r.ID == classroomID);
            return Answer(0, null, new { lesson.ID, lesson.Token });
        }

        public CallRet CheckPermission(string classroomID)
        {
            var data = new { Valid = this.clonePermitted, Msg = this.clonePermitted ? "" : CloneRefusal, Type = this.clonePermissionType };
            return new CallRet { OK = true, StatusCode = HttpStatusCode.OK, Response = JsonConvert.SerializeObject(new { Status = 200, Data = data }) };
        }

        private static CallRet Answer(int code, string msg, object data)
        {
            return new CallRet { OK = true, StatusCode = HttpStatusCode.OK, Response = JsonConvert.SerializeObject(new { code, msg, data }, AnswerSettings) };
        }

        private static string NewID()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }
    }
}
