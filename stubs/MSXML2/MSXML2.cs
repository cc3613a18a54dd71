// Stand-in for Microsoft XML's interop assembly (MSXML2), which no package registry serves. It holds
// only the one interface that the GalvoMex interop names; none of its members is called.
using System.Runtime.InteropServices;

namespace MSXML2
{
    [ComImport, Guid("CBF3243B-CC1D-41B8-9A67-7C413DE0652F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IXMLDOMDocument2
    {
    }
}
