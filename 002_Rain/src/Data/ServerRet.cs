namespace Rain.Data
{
    /// <summary>
    /// The body of a classroom service answer. A code of 0 means success; any other code comes
    /// with a message in msg.
    /// </summary>
    public class ServerRet<T>
    {
        public int code { get; set; }

        public string msg { get; set; }

        public T data { get; set; }

        public bool OK
        {
            get { return this.code == 0; }
        }
    }

    public class CoursesRet : ServerRet<_MyCourse>
    {
    }

    public class NewLessonRet : ServerRet<NewLessonRet.Lesson>
    {
        public class Lesson
        {
            public string ID { get; set; }

            public string Token { get; set; }
        }
    }

    public class NewClassroomRet : ServerRet<NewClassroomRet.Classroom>
    {
        public class Classroom
        {
            public string Id { get; set; }

            public string CourseId { get; set; }
        }
    }
}
