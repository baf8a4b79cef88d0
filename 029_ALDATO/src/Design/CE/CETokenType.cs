/*
 * Declares the contour editor's shared types: a purpose for a contour (Undefined, Sweep or
 * Revolve), a disposable editor interface with profiles, a sweep vector, read-only mode and an
 * Apply event, and its token kinds.
 */
using ALDATO.ExpressionParser;

namespace ALDATO.Design.CE
{
    public enum ContourPurpose
    {
        /// <summary>
        /// Undefined has value 0, so an uninitialised ContourPurpose field holds it.
        /// </summary>
        Undefined,
        Sweep,
        Revolve
    }

    interface IContourEditor :System.IDisposable
    {
        System.Collections.Generic.List<gdml.Nodes.V01_00._Profile> Profiles { get; }

        void SetSweepVector(MVector3 sweepVector);

        void SetReadOnly(bool readOnly);

        event System.EventHandler Apply;
    }

    public enum TokenType
    {
        _NONE_,
        _UNDETERMINED_,
        Start,
        Profile,
        ContourType,
        NCValue,
        GCode,
        Line,
        WS,
        EOF,
        CONTOUR,
        HOLE,
        G1,
        G2,
        G3,
        LETTER,
        NUMBER,
        COMMENTLINE,
        ERRORLINE,
        UNKNOWN,
    }
}
