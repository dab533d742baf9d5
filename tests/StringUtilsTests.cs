/*
 * Checks how StringUtils splits a "(n)" suffix off a name, numbers a name that is already taken
 * and shortens long text.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Rain;

namespace Tests
{
    /// <summary>
    /// The rules for the names of new courses and classrooms.
    /// </summary>
    [TestFixture]
    public class StringUtilsTests
    {
        /// <summary>
        /// Only a trailing bracket of digits is split off: a space before it stays in the base,
        /// "(2a)" stays whole, and "(3)" leaves an empty base.
        /// </summary>
        [TestCase("Math(12)", "Math")]
        [TestCase("Math (2)", "Math ")]
        [TestCase("Math(2a)", "Math(2a)")]
        [TestCase("(3)", "")]
        public void TheNumberingSuffixIsSplitOff(string name, string baseName)
        {
            Assert.AreEqual(baseName, StringUtils.CalcNameString(name).Base);
        }

        /// <summary>
        /// With Math, Math(2) and Math(4) taken, both "Math" and "Math(2)" go back to the base Math
        /// and take the lowest free number, 3; "Physics" is free, so it is kept and no change is
        /// flagged.
        /// </summary>
        [TestCase("Physics", "Physics", false)]
        [TestCase("Math", "Math(3)", true)]
        [TestCase("Math(2)", "Math(3)", true)]
        public void ATakenNameBecomesTheFirstFreeNumberedName(string name, string expected, bool transfer)
        {
            bool needTransfer = false;
            Assert.AreEqual(expected, StringUtils.GetName(name, new List<string> { "Math", "Math(2)", "Math(4)" }, ref needTransfer));
            Assert.AreEqual(transfer, needTransfer);
        }

        /// <summary>
        /// Text longer than the limit keeps maxChars characters followed by "..."; text of exactly
        /// maxChars is unchanged.
        /// </summary>
        [TestCase("abcdef", 3, "abc...")]
        [TestCase("abc", 3, "abc")]
        public void ATextOverTheLimitIsCutWithAnEllipsis(string text, int maxChars, string expected)
        {
            Assert.AreEqual(expected, StringUtils.GetString_CharacterEllipsis(text, maxChars));
        }
    }
}
