/*
 * Declares an internal Factory class that has no members.
 */
namespace BrideFen.Components.SimulationStatus
{
    class Factory
    {
    }
}
