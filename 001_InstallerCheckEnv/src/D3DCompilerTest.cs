using System;
using System.Runtime.InteropServices;

namespace CheckEnv
{
    /// <summary>Checks that the HLSL compiler can compile a tiny shader.</summary>
    internal static class D3DCompilerTest
    {
        private const string Shader = "float4 main() : SV_Target { return float4(1, 1, 1, 1); }";

        [DllImport("d3dcompiler_47.dll")]
        private static extern int D3DCompile([MarshalAs(UnmanagedType.LPStr)] string pSrcData, IntPtr srcDataSize,
            [MarshalAs(UnmanagedType.LPStr)] string pSourceName, IntPtr pDefines, IntPtr pInclude,
            [MarshalAs(UnmanagedType.LPStr)] string pEntrypoint, [MarshalAs(UnmanagedType.LPStr)] string pTarget,
            uint flags1, uint flags2, out IntPtr ppCode, out IntPtr ppErrorMsgs);

        /// <summary>
        /// Compiles a pixel shader and returns true when bytecode comes back. The returned blobs
        /// are released. A failed compile or a missing library or entry point returns false.
        /// </summary>
        public static bool Test()
        {
            try
            {
                IntPtr code;
                IntPtr errors;
                int hr = D3DCompile(Shader, new IntPtr(Shader.Length), null, IntPtr.Zero, IntPtr.Zero, "main", "ps_4_0",
                    0, 0, out code, out errors);

                if (errors != IntPtr.Zero)
                {
                    Marshal.Release(errors);
                }

                if (code == IntPtr.Zero)
                {
                    return false;
                }

                Marshal.Release(code);
                return hr >= 0;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
