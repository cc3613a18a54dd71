/* Stand-in for the part of Windows' COM runtime (ole32) that the interop reaches here: Mono calls
 * CoCreateInstance for `new` on a coclass. The component stand-in registers the class factory that
 * it asks, and wraps its connection points in native COM objects. Built with the soname
 * libole32.so: ComRuntime loads it from beside the assemblies, and Mono's lookup of ole32.dll for
 * CoCreateInstance then finds that copy. */
#include <stdlib.h>
#include <string.h>

typedef struct { void **vtbl; } Unknown;
typedef int (*Factory)(const void *clsid, Unknown **unknown);

static Factory factory;

void RegisterClassFactory(Factory classFactory)
{
    factory = classFactory;
}

int CoCreateInstance(const void *clsid, void *outer, unsigned context, const void *iid, Unknown **unknown)
{
    *unknown = NULL;
    return factory ? factory(clsid, unknown) : (int) 0x80040154; /* REGDB_E_CLASSNOTREG */
}

/* A connection point with a reference count of its own, whose IConnectionPoint slots forward to the
 * managed connection point, so that the providers hold a COM object as they do with the component. */
typedef struct { void **vtbl; int refs; Unknown *inner; } Wrapper;

static const unsigned char IID_IUnknown[16] = { 0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
static const unsigned char IID_IConnectionPoint[16] = { 0x86, 0xB2, 0x96, 0xB1, 0xB4, 0xBA, 0x1A, 0x10, 0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07 };

static int AddRef(Wrapper *self)
{
    return __sync_add_and_fetch(&self->refs, 1);
}

static int QueryInterface(Wrapper *self, const void *iid, void **result)
{
    if (memcmp(iid, IID_IUnknown, 16) && memcmp(iid, IID_IConnectionPoint, 16))
    {
        *result = NULL;
        return (int) 0x80004002; /* E_NOINTERFACE */
    }
    *result = self;
    AddRef(self);
    return 0;
}

static int Release(Wrapper *self)
{
    int refs = __sync_sub_and_fetch(&self->refs, 1);
    if (refs == 0)
    {
        ((int (*)(Unknown *)) self->inner->vtbl[2])(self->inner);
        free(self);
    }
    return refs;
}

#define FORWARD(name, slot, type) static int name(Wrapper *self, type arg) \
    { return ((int (*)(Unknown *, type)) self->inner->vtbl[slot])(self->inner, arg); }
FORWARD(GetConnectionInterface, 3, void *)
FORWARD(GetConnectionPointContainer, 4, void **)
FORWARD(Unadvise, 6, unsigned)
FORWARD(EnumConnections, 7, void **)

static int Advise(Wrapper *self, Unknown *sink, unsigned *cookie)
{
    return ((int (*)(Unknown *, Unknown *, unsigned *)) self->inner->vtbl[5])(self->inner, sink, cookie);
}

static void *vtable[] = { QueryInterface, AddRef, Release, GetConnectionInterface, GetConnectionPointContainer, Advise, Unadvise, EnumConnections };

/* Takes over the reference that the caller holds on the connection point. */
Unknown *WrapConnectionPoint(Unknown *connectionPoint)
{
    Wrapper *wrapper = malloc(sizeof *wrapper);
    wrapper->vtbl = vtable;
    wrapper->refs = 1;
    wrapper->inner = connectionPoint;
    return (Unknown *) wrapper;
}
