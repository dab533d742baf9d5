using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Rain
{
    /// <summary>
    /// Rules for the names of new courses and classrooms.
    /// </summary>
    public static class StringUtils
    {
        public const string EllipsisStr = "...";

        private static readonly Regex NumberedName = new Regex(@"^(.*)\(\d+\)$");

        /// <summary>
        /// A name without its "(n)" numbering suffix.
        /// </summary>
        public class NameString
        {
            public string Base { get; set; }
        }

        /// <summary>
        /// Splits a trailing numbering suffix off a name: "Math(2)" gives the base "Math".
        /// </summary>
        public static NameString CalcNameString(string name)
        {
            Match match = NumberedName.Match(name);
            return new NameString { Base = match.Success ? match.Groups[1].Value : name };
        }

        /// <summary>
        /// Cuts the text to maxChars characters and adds EllipsisStr when it is longer.
        /// </summary>
        public static string GetString_CharacterEllipsis(string text, int maxChars)
        {
            if (text.Length > maxChars)
            {
                return text.Substring(0, maxChars) + EllipsisStr;
            }

            return text;
        }

        /// <summary>
        /// Returns the name itself when no existing name has it. Otherwise sets needTransfer and
        /// returns the first free numbered name on its base, counting from (2).
        /// </summary>
        public static string GetName(string name, List<string> existingNames, ref bool needTransfer)
        {
            if (!existingNames.Contains(name))
            {
                return name;
            }

            needTransfer = true;
            string baseName = CalcNameString(name).Base;
            int number = 2;
            while (existingNames.Contains(baseName + "(" + number + ")"))
            {
                number++;
            }

            return baseName + "(" + number + ")";
        }
    }
}
