// Stand-in for the native SimNC machining-simulation engine (bsCore_/bsMachine_/bsController_/bsGfx_/BS_ entry points).
namespace SimNCEngine
{
    public abstract partial class Engine
    {
    }
}
