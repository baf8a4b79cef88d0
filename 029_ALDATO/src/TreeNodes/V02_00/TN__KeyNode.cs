/*
 * Exposes a KeyNode plus flags telling whether it was encrypted and signed.
 */
namespace ALDATO.TreeNodes.V02_00
{
    interface TN__KeyNode
    {
        gdml.Nodes.V02_00.KeyNode KeyNode { get; }

        bool WasEncrypted { get; }

        bool WasSigned { get; }
    }
}
