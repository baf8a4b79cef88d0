/*
 * Gives access to an undo stack and an associated MDI document.
 */
using BrateTor.SimNCApiBasics;
using ALDATO.MDI;
namespace ALDATO
{
    public interface IUndoStackOwner
    {
        UndoStack UndoStack { get; }
        MDIDocument Document { get; }
    }
}
