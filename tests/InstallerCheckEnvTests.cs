/*
 * Starts InstallerCheckEnv.exe under mono with one subcommand, reads everything it prints and
 * returns its exit code. The tests pin down the codes: 255 with a usage line when no subcommand is
 * given, 254 when the subcommand is unknown, and 0 or 1 for a known component depending on whether
 * the stub libraries can be found.
 */
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// Runs the installer's check program as the installer does and reads its exit code.
    /// </summary>
    [TestFixture]
    public class InstallerCheckEnvTests
    {
        private static int Run(string args, bool withStubs, out string output)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(Ui.Build, "InstallerCheckEnv.exe") + " " + args);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // The stubs directory is the only library path given, so a component check can pass
            // only when withStubs is true; an empty value removes it.
            start.EnvironmentVariables["LD_LIBRARY_PATH"] = withStubs ? Path.Combine(Ui.Build, "stubs") : "";
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full pipe can't leave
                // the child blocked while the test waits for it to exit.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Test]
        public void NoSubcommandPrintsUsageAndExits255()
        {
            string output;
            Assert.AreEqual(255, Run("", true, out output));
            StringAssert.StartsWith("A subcommand is required, ", output);
        }

        [Test]
        public void UnknownSubcommandIsNamedAndExits254()
        {
            string output;
            Assert.AreEqual(254, Run("Vulkan", true, out output));
            Assert.AreEqual("Unknown subcommand: Vulkan\n", output);
        }

        /// <summary>
        /// Upper and lower case reach the same check: "D3D11" without stubs exits 1 (failed) rather
        /// than 254 (unknown).
        /// </summary>
        [TestCase("d3d11", true, 0)]
        [TestCase("D3D11", false, 1)]
        [TestCase("D3DCOMPILER", true, 0)]
        [TestCase("d3dcompiler", false, 1)]
        public void CheckPassesOnlyWhereTheComponentIsThere(string subcommand, bool withStubs, int exitCode)
        {
            string output;
            Assert.AreEqual(exitCode, Run(subcommand, withStubs, out output));
            Assert.AreEqual("", output);
        }
    }
}
