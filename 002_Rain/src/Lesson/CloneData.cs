/*
 * Stores clone records and finds the IDs of classrooms cloned from a given classroom. A record
 * must match on user, environment index and source classroom ID.
 */
using System.Collections.Generic;

namespace Rain.Lesson
{
    public class CloneData
    {
        public string UserID { get; set; }

        public int EnvIndex { get; set; }

        public List<CloneRecord> CloneRecords { get; set; }

        /// <summary>
        /// Returns the clone list of the first matching record. Returns null if the record list is
        /// null or empty, or if nothing matches.
        /// </summary>
        public List<string> GetCloneClassroomIDsByClassroomID(string classroomID, int envIndex, string userID)
        {
            if (CloneRecords != null && CloneRecords.Count > 0)
            {
                foreach (var v in CloneRecords)
                {
                    if (v.UserID == userID && v.EnvIndex == envIndex && v.ClassroomID == classroomID)
                    {
                        return v.CloneClassroomIDs;
                    }
                }
            }

            return null;
        }
    }
}
