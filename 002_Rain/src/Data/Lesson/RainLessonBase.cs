using System.Collections.Generic;

namespace Rain.Data.Lesson
{
    /// <summary>
    /// A lesson that the server has started, as the chooser hands it to the host.
    /// </summary>
    public class RainLessonBase
    {
        /// <summary>
        /// The three arguments after the token are reserved; the chooser passes null for them.
        /// Clone is 1 when the lesson also runs in the classrooms of cloneClassrooms.
        /// </summary>
        public RainLessonBase(string title, string lessonID, string classroomID, string token, object reserved1, object reserved2, object reserved3, int clone, List<string> cloneClassrooms)
        {
            this.Title = title;
            this.LessonID = lessonID;
            this.ClassroomID = classroomID;
            this.Token = token;
            this.Clone = clone;
            this.CloneClassrooms = cloneClassrooms;
        }

        public string Title { get; private set; }

        public string LessonID { get; private set; }

        public string ClassroomID { get; private set; }

        public string Token { get; private set; }

        public int Clone { get; private set; }

        public List<string> CloneClassrooms { get; private set; }
    }
}
