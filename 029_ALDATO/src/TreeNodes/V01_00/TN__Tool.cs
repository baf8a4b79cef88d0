/*
 * Enums for tool radius compensation, working plane, rapid motion, rotation direction and unit
 * system; only ERotationDirection is public, and the others are internal by default.
 */
namespace ALDATO.TreeNodes.V01_00
{
    enum EToolRadiusCompensationInterpolationType { LINEAR, CIRCULAR }
    enum EToolRadiusCompensationInterferenceCheckMode { AVOID, NOCHECK, STOP }
    enum EToolRadiusCompensationStartCancelType { A, B, C }
    enum EPlane { XY, YZ, XZ }
    enum ERapidMotionMode { SYNCHRONOUS, ASYNCHRONOUS, SYNCHRONOUS_OR_RTCP }
    public enum ERotationDirection { AS_PROGRAMMED, POSITIVE, NEGATIVE, SHORTEST_WAY_OR_AS_PROGRAMMED, SHORTEST_WAY_OR_POSITIVE, SHORTEST_WAY_OR_NEGATIVE }
    enum EUnitSystem { IMPERIAL, METRIC }
}
