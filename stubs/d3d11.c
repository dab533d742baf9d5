/*
 * Stand-in for the Direct3D 11 runtime (d3d11.dll), which a Linux machine does not have.
 * Mono loads it as libd3d11.so. It makes no device: it only reports the feature level that
 * a hardware driver would give, 11_0, which is all that InstallerCheckEnv asks for.
 */
#include <stddef.h>

#define S_OK 0
#define E_NOTIMPL ((int)0x80004001)
#define DXGI_ERROR_UNSUPPORTED ((int)0x887A0004)
#define D3D_DRIVER_TYPE_HARDWARE 1
#define D3D_FEATURE_LEVEL_11_0 0xb000

int D3D11CreateDevice(void *adapter, int driverType, void *software, unsigned int flags,
                      const int *featureLevels, unsigned int featureLevelCount, unsigned int sdkVersion,
                      void **device, int *featureLevel, void **immediateContext)
{
    int level = D3D_FEATURE_LEVEL_11_0;
    unsigned int i;

    if (driverType != D3D_DRIVER_TYPE_HARDWARE)
        return DXGI_ERROR_UNSUPPORTED;

    /* Of the levels asked for, the first one that 11_0 hardware supports is granted. */
    if (featureLevels != NULL && featureLevelCount > 0) {
        for (i = 0; i < featureLevelCount && featureLevels[i] > D3D_FEATURE_LEVEL_11_0; i++)
            ;
        if (i == featureLevelCount)
            return DXGI_ERROR_UNSUPPORTED;
        level = featureLevels[i];
    }

    if (device != NULL || immediateContext != NULL)
        return E_NOTIMPL;

    if (featureLevel != NULL)
        *featureLevel = level;
    return S_OK;
}
