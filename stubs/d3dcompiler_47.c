/*
 * Stand-in for the HLSL compiler (d3dcompiler_47.dll), which a Linux machine does not have.
 * Mono loads it as libd3dcompiler_47.so. It compiles nothing: given source, an entry point
 * and a target it returns a COM-shaped blob (ID3DBlob) holding a copy of the source, and
 * otherwise it fails with an error blob that says what was missing.
 */
#include <stdlib.h>
#include <string.h>

#define S_OK 0
#define E_FAIL ((int)0x80004005)
#define E_NOINTERFACE ((int)0x80004002)
#define E_OUTOFMEMORY ((int)0x8007000E)

typedef struct Blob Blob;

typedef struct BlobVtbl {
    int (*QueryInterface)(Blob *self, const void *iid, void **object);
    unsigned int (*AddRef)(Blob *self);
    unsigned int (*Release)(Blob *self);
    void *(*GetBufferPointer)(Blob *self);
    size_t (*GetBufferSize)(Blob *self);
} BlobVtbl;

struct Blob {
    const BlobVtbl *vtbl;
    unsigned int refs;
    size_t size;
    unsigned char data[];
};

static int BlobQueryInterface(Blob *self, const void *iid, void **object)
{
    (void)self;
    (void)iid;
    *object = NULL;
    return E_NOINTERFACE;
}

static unsigned int BlobAddRef(Blob *self)
{
    return ++self->refs;
}

static unsigned int BlobRelease(Blob *self)
{
    unsigned int refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}

static void *BlobGetBufferPointer(Blob *self)
{
    return self->data;
}

static size_t BlobGetBufferSize(Blob *self)
{
    return self->size;
}

static const BlobVtbl blobVtbl = {
    BlobQueryInterface, BlobAddRef, BlobRelease, BlobGetBufferPointer, BlobGetBufferSize
};

static Blob *NewBlob(const void *data, size_t size)
{
    Blob *blob = malloc(sizeof(Blob) + size);
    if (blob == NULL)
        return NULL;
    blob->vtbl = &blobVtbl;
    blob->refs = 1;
    blob->size = size;
    memcpy(blob->data, data, size);
    return blob;
}

int D3DCompile(const void *srcData, size_t srcDataSize, const char *sourceName, const void *defines,
               void *include, const char *entrypoint, const char *target, unsigned int flags1,
               unsigned int flags2, Blob **code, Blob **errorMsgs)
{
    const char *error = NULL;

    if (code != NULL)
        *code = NULL;
    if (errorMsgs != NULL)
        *errorMsgs = NULL;

    if (srcData == NULL || srcDataSize == 0)
        error = "error X3000: no source given";
    else if (entrypoint == NULL || *entrypoint == '\0')
        error = "error X3501: no entry point given";
    else if (target == NULL || *target == '\0')
        error = "error X3502: no target given";

    if (error != NULL) {
        if (errorMsgs != NULL)
            *errorMsgs = NewBlob(error, strlen(error) + 1);
        return E_FAIL;
    }

    if (code == NULL)
        return S_OK;
    *code = NewBlob(srcData, srcDataSize);
    return *code != NULL ? S_OK : E_OUTOFMEMORY;
}
