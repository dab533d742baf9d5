using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace Rain.Data
{
    /// <summary>
    /// The user's courses, as the course list returns them.
    /// </summary>
    public class _MyCourse
    {
        public List<_Course> Courses { get; set; }
    }

    public class _Course
    {
        public _Course(string id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public List<_Classroom> Classrooms { get; set; }

        /// <summary>
        /// The classroom chosen last for this course. The chooser selects it only when it is the
        /// same object as one in Classrooms.
        /// </summary>
        public _Classroom CurrentClassroom { get; set; }

        public bool Is_Pro { get; set; }

        /// <summary>
        /// The URL of the university logo that a pro course shows after its name.
        /// </summary>
        public string University_Logo { get; set; }

        [JsonIgnore]
        public Image UniversityLogoImage { get; set; }

        [JsonIgnore]
        public bool UniversityLogoHasValue
        {
            get { return this.UniversityLogoImage != null; }
        }
    }

    public class _Classroom
    {
        public _Classroom(string id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public string ID { get; set; }

        public string Name { get; set; }
    }
}
