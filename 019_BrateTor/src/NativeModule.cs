// The wrapper reaches the native engine under the names the C++/CLI compiler gave its module
// (Module1, NativeMethods, ExternalDeclarations, BsMachine, Wrapper64.Module1) and by bare
// function names; all of them lead to the engine's entry points in SimNCEngine.Native.
global using SimNCEngine;
global using static SimNCEngine.Native;

namespace BrateTor
{
    internal abstract class Module1 : Native { }
}

namespace BrateTor.SimNCCoreApi
{
    internal abstract class Module1 : Native { }
    internal abstract class NativeMethods : Native { }
    internal abstract class ExternalDeclarations : Native { }
}

namespace BrateTor.SimNCMachineApi
{
    internal abstract class Module1 : Native { }
    internal abstract class NativeMethods : Native { }
    internal abstract partial class BsMachine : Native { }
}

namespace BrateTor.SimNCControllerApi
{
    internal abstract class NativeMethods : Native { }
}

namespace Wrapper64
{
    internal abstract class Module1 : Native { }
}

namespace Wrapper32 { }

namespace BrateTor.SimNCMegmaCoreApi { }

namespace BrateTor.SimNCApiMsg { }
