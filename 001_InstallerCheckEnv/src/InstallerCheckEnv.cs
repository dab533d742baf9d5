using System;
using CheckEnv;

namespace InstallerCheckEnv
{
    /// <summary>Provides all possible process exit codes.</summary>
    internal enum ErrorCode
    {
        /// <summary>Sub-command was not recognized.</summary>
        UnknownSubCommand = -2,

        /// <summary>Sub-command was required but not given.</summary>
        SubCommandMissing = -1,

        /// <summary>Check passed.</summary>
        OK = 0,

        /// <summary>Requested component was missing.</summary>
        CheckedComponentMissing = 1
    }

    /// <summary>Performs a self-check based on what parameters were passed.</summary>
    class Program
    {
        /// <summary>
        /// Checks components mandated by main installer.
        /// </summary>
        private static int Main(string[] args)
        {
            // The usage errors return negative codes so a caller can tell them apart from a
            // missing component.
            if (args.Length == 0)
            {
                Console.WriteLine("A subcommand is required, e.g. `InstallerCheckEnv d3d11`");

                return (int)ErrorCode.SubCommandMissing;
            }

            // Matching ignores case, so "D3D11" also selects the Direct3D check. Only the first
            // argument is read and any further arguments are ignored.
            switch (args[0].ToLower())
            {
                case "d3d11":
                    // A failed check prints nothing, so the caller learns of it only from exit
                    // code 1.
                    if (!Direct3D11Test.Test()) return (int)ErrorCode.CheckedComponentMissing;
                    break;
                case "d3dcompiler":
                    if (!D3DCompilerTest.Test()) return (int)ErrorCode.CheckedComponentMissing;
                    break;
                default:
                    Console.WriteLine("Unknown subcommand: " + args[0]);

                    return (int)ErrorCode.UnknownSubCommand;
            }

            // This is reached only after a recognized check has passed.
            return (int)ErrorCode.OK;
        }
    }
}
