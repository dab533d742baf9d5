using System;
using System.Runtime.InteropServices;

namespace CheckEnv
{
    /// <summary>Checks that the Direct3D 11 runtime can create a hardware device.</summary>
    internal static class Direct3D11Test
    {
        /// <summary>D3D_DRIVER_TYPE_HARDWARE.</summary>
        private const int D3D_DRIVER_TYPE_HARDWARE = 1;

        /// <summary>D3D_FEATURE_LEVEL_11_0.</summary>
        private const int D3D_FEATURE_LEVEL_11_0 = 0xb000;

        /// <summary>D3D11_SDK_VERSION.</summary>
        private const uint D3D11_SDK_VERSION = 7;

        [DllImport("d3d11.dll")]
        private static extern int D3D11CreateDevice(IntPtr pAdapter, int driverType, IntPtr software, uint flags,
            int[] pFeatureLevels, uint featureLevels, uint sdkVersion, IntPtr ppDevice, out int pFeatureLevel,
            IntPtr ppImmediateContext);

        /// <summary>
        /// Asks the runtime for a hardware device without creating one: the device and context
        /// pointers are null, so only the feature level comes back. Returns true when that level
        /// is 11_0 or higher, and false when the call fails or the library or its entry point is
        /// missing.
        /// </summary>
        public static bool Test()
        {
            try
            {
                int featureLevel;
                int hr = D3D11CreateDevice(IntPtr.Zero, D3D_DRIVER_TYPE_HARDWARE, IntPtr.Zero, 0, null, 0,
                    D3D11_SDK_VERSION, IntPtr.Zero, out featureLevel, IntPtr.Zero);

                return hr >= 0 && featureLevel >= D3D_FEATURE_LEVEL_11_0;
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
