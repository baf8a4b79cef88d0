/*
 * Records reversible edits for an IUndoStackOwner as UndoEntry objects and replays them, with Undo
 * and Redo moving each entry between the undo and redo stacks. The static Record helpers are the
 * entry points: each returns early when the owner is null or recording is suspended, clears the
 * redo stack, and hands a specific entry type to Push. Push either appends to the open group entry
 * or pushes onto the undo stack and raises EntryRecorded. Recording is suspended by a counter that
 * StopRecording, the Lock helper, Undo and Redo all use, so replaying an entry records nothing
 * new. The active undo and redo stacks are the tops of two stacks of stacks, which PushStack and
 * PopStack switch.
 */
namespace ALDATO
{
  using A;
  using gdml.Nodes;
  using gdml.Nodes.V01_00;
  using ALDATO.Design.CE;
  using ALDATO.TreeNodes;
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using System.Diagnostics;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;


  public class UndoStack : IDisposable
  {
    public UndoStack(IUndoStackOwner uso)
    {
      // Runs before anything reads UndoS or RedoS, since both peek the outer stacks and need a
      // top.
      this.PushStack();
      this._uso = uso;
    }
    private IUndoStackOwner _uso;
    public bool CanUndo { get { return this.UndoS.Count > 0; } }
    public bool CanRedo { get { return this.RedoS.Count > 0; } }
    public event EventHandler<UndoStackEventArgs> EntryRecorded;
    protected void Fire_EntryRecorded(UndoStackEventArgs e)
    {
      this.EntryRecorded?.Invoke(this, e);
    }
    public event EventHandler<UndoStackEventArgs> BeforeUndo;
    protected void Fire_BeforeUndo(UndoStackEventArgs e)
    {
      // The entry's own hook runs ahead of subscribers here, while in Fire_AfterUndo and
      // Fire_AfterRedo it runs after them, so the entry's hooks enclose the listeners.
      e.UndoEntry.BeforeUndo(e);
      this.BeforeUndo?.Invoke(this, e);
    }
    public event EventHandler<UndoStackEventArgs> AfterUndo;
    protected void Fire_AfterUndo(UndoStackEventArgs e)
    {
      this.AfterUndo?.Invoke(this, e);
      e.UndoEntry.AfterUndo(e);
    }
    public event EventHandler<UndoStackEventArgs> BeforeRedo;
    protected void Fire_BeforeRedo(UndoStackEventArgs e)
    {
      e.UndoEntry.BeforeRedo(e);
      this.BeforeRedo?.Invoke(this, e);
    }
    public event EventHandler<UndoStackEventArgs> AfterRedo;
    protected void Fire_AfterRedo(UndoStackEventArgs e)
    {
      this.AfterRedo?.Invoke(this, e);
      e.UndoEntry.AfterRedo(e);
    }
    public void StopRecording()
    {
      // Calls nest: Stop, Stop, Resume leaves the counter at 1, so DontRecord stays true until a
      // second Resume.
      this.dontRecord++;
    }
    public void ResumeRecording()
    {
      // Clamped at zero, so an unmatched Resume cannot push the counter negative.
      this.dontRecord = Math.Max(0, dontRecord - 1);
    }
    public bool DontRecord
    {
      [DebuggerStepThrough]
      get { return this.dontRecord > 0; }
    }
    public bool IsInUndo
    {
      [DebuggerStepThrough]
      get { return this.isInUndo; }
    }
    public bool IsInRedo
    {
      [DebuggerStepThrough]
      get { return this.isInRedo; }
    }
    public bool IsInUndoOrRedo
    {
      [DebuggerStepThrough]
      get { return this.isInUndo || this.isInRedo; }
    }
    public bool RecordingGroup
    {
      [DebuggerStepThrough]
      get { return this.recordingGroup; }
      [DebuggerStepThrough]
      set { this.recordingGroup = value; }
    }
    public static void RecordPropertyDescriptorChanged(IUndoStackOwner uso, object obj, PropertyDescriptor pd, object oldValue, object newValue)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      // The redo stack is cleared before the equality check, so even an unchanged value discards
      // redo history.
      undoStack.RedoS.Clear();
      if (object.Equals(newValue, oldValue))
        return;
      UndoEntry entry = new UndoPropertyDescriptorChange(uso, obj, pd, oldValue, newValue);
      undoStack.Push(entry);
    }
    public static void RecordPropertyChanged(IUndoStackOwner uso, object obj, string propName, object oldValue, object newValue)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      // Looks the property up by name on the runtime type; a missing public property throws even
      // when the values are equal.
      PropertyInfo p = obj.GetType().GetProperty(propName);
      if (p == null)
        throw new ApplicationException();
      if (!object.Equals(newValue, oldValue))
      {
        UndoEntry entry = new UndoPropertyChange(uso, obj, newValue, oldValue, p);
        undoStack.Push(entry);
      }
      // Raised whether or not an entry was pushed.
      Program.AddUpdateActions(UpdateActions.DocumentModified);
    }
    public static void RecordCollectionChanged(IUndoStackOwner uso, IList list, object[] oldValues, object[] newValues)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      UndoEntry entry = new UndoCollectionChange(uso, list, oldValues, newValues);
      undoStack.Push(entry);
    }
    internal static void RecordNodeRemoved(IUndoStackOwner uso, int index, Type type, __Node parent, __Node child)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      UndoEntry entry = new UndoNodeRemoved(uso, index, type, parent, child);
      undoStack.Push(entry);
    }
    internal static void RecordNodeAdded(IUndoStackOwner uso, int index, Type type, __Node parent, __Node child)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      UndoEntry entry = new UndoNodeAdded(uso, index, type, parent, child);
      undoStack.Push(entry);
    }
    internal static void RecordNodeReplaced(IUndoStackOwner uso, Type type, __Node parent, __Node oldChild, __Node newChild)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      UndoEntry entry = new UndoNodeReplaced(uso, type, parent, oldChild, newChild);
      undoStack.Push(entry);
    }
    internal static void RecordContourChanged(IUndoStackOwner uso, TN tn, _GeometryNodes geo, IContourEditor editor)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      undoStack.Push(new UndoContourChanged(uso, tn, geo, editor));
    }
    internal static void RecordGeometryChanged(IUndoStackOwner uso, TN tn, Type oldType, _GeometryNodes oldGeo, Type newType, _GeometryNodes newGeo)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      // Frame 1 is the direct caller, which must be a special-name method whose name begins and
      // ends with the two marker strings. Four characters are cut from each end to get the
      // property name; for a 13-character name that leaves the 5 characters at positions 4 to 8.
      // The property and a non-public instance field named by the third marker plus that name must
      // both exist on the caller's declaring type.
      MethodBase mb = new StackTrace().GetFrame(1).GetMethod();
      if (!mb.IsSpecialName || !mb.Name.StartsWith(A.j.fx(28103)) || !mb.Name.EndsWith(A.j.fx(28112)))
        throw new ApplicationException();
      string propertyName = mb.Name.Substring(4);
      propertyName = propertyName.Substring(0, propertyName.Length - 4);
      PropertyInfo p = mb.DeclaringType?.GetProperty(propertyName);
      if (p == null)
        throw new ApplicationException();
      FieldInfo f = mb.DeclaringType.GetField(A.j.fx(28121) + propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
      if (f == null)
        throw new ApplicationException();
      undoStack.Push(new UndoGeometryChanged(uso, tn, p, f, oldType, oldGeo, newType, newGeo));
    }
    internal static void RecordReferenceRemoved(IUndoStackOwner uso, gdml.Nodes.V01_00.Assembly assembly, gdml.Nodes.V01_00.Reference reference)
    {
      if (uso == null)
        return;
      UndoStack undoStack = uso.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      undoStack.Push(new UndoReferenceRemoved(uso, assembly, reference));
    }
    internal static void RecordGeometryStateChanged(TN__ShapeBase shapeBase, GeometryState gsRender, GeometryState gsCollision, GeometryState gsCutter)
    {
      // The owner comes from the shape, so a null shape or a shape without an owner records
      // nothing.
      if (shapeBase?.Owner == null)
        return;
      UndoStack undoStack = shapeBase.Owner.UndoStack;
      if (undoStack.DontRecord)
        return;
      undoStack.RedoS.Clear();
      UpdateActions ua = Program.UpdateActions;
      // Captures whether DocumentModified was already pending before Push adds it, so a geometry
      // state change alone can cancel it again below.
      long uad = (long)ua & (long)UpdateActions.DocumentModified;
      undoStack.Push(new UndoGeometryStateChanged(shapeBase, gsRender, gsCollision, gsCutter));
      if (uad != (long)UpdateActions.DocumentModified)
        Program.CancelUpdateAction(UpdateActions.DocumentModified, false);
    }
    public void MarkSavePoint()
    {
      // Stores the undo depth at save time; with 3 entries saved, recording a fourth and undoing
      // it brings the count back to 3, and Undo reports DocumentUnmodified.
      this.undoSavePoint = this.UndoS.Count;
    }
    internal void Redo()
    {
      try
      {
        // The finally block clears the flag and resumes recording even if the entry throws, so the
        // stack is not left suspended.
        this.isInRedo = true;
        this.StopRecording();
        if (this.RedoS.Count > 0)
        {
          UndoEntry entry = this.RedoS.Pop();
          UndoStackEventArgs e = new UndoStackEventArgs(entry);
          this.Fire_BeforeRedo(e);
          entry.Redo();
          this.UndoS.Push(entry);
          this.Fire_AfterRedo(e);
          // Redo always reports the document as modified, even when it lands back on the save
          // point.
          Program.AddUpdateActions(UpdateActions.DocumentModified |
            UpdateActions.RefreshPropertyGrid);
        }
      }
      finally
      {
        this.ResumeRecording();
        this.isInRedo = false;
      }
    }
    internal void Undo()
    {
      try
      {
        this.isInUndo = true;
        this.StopRecording();
        if (this.UndoS.Count > 0)
        {
          UndoEntry entry = this.UndoS.Pop();
          UndoStackEventArgs e = new UndoStackEventArgs(entry);
          this.Fire_BeforeUndo(e);
          entry.Undo();
          this.RedoS.Push(entry);
          this.Fire_AfterUndo(e);
          Program.AddUpdateActions(this.UndoS.Count == this.undoSavePoint ?
            UpdateActions.DocumentUnmodified : UpdateActions.DocumentModified);
          Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
        }
      }
      finally
      {
        this.ResumeRecording();
        this.isInUndo = false;
      }
    }
    public void BeginGroup()
    {
      // Post-increment means only the outermost call sees 0 and opens a group; nested calls only
      // deepen the count.
      if (this.groupLevel++ > 0u)
        return;
      // start group
      UndoEntry Entry = new UndoGroupEntry(this._uso);
      this.UndoS.Push(Entry);
      this.recordingGroup = true;
    }
    public void EndGroup()
    {
      // Only the outermost EndGroup closes the group, and the group must still be on top or
      // InvalidOperationException is thrown. An empty group is dropped. A group with one entry is
      // replaced by that entry, and EntryRecorded is raised with a fresh empty group. Groups of
      // two or more stay as pushed.
      if (--this.groupLevel > 0u) return;
      UndoGroupEntry Entry = this.UndoS.Peek() as UndoGroupEntry;
      if (Entry == null) throw new InvalidOperationException();
      if (Entry.Count < 2)
        this.UndoS.Pop();
      if (Entry.Count == 1)
      {
        this.UndoS.Push(Entry[0]);
        this.Fire_EntryRecorded(new UndoStackEventArgs(new UndoGroupEntry(this._uso)));
      }
      this.recordingGroup = false;
    }
    internal UndoEntry Peek() { return this.UndoS.Peek(); }
    internal void Push(UndoEntry entry)
    {
      // While grouping, entries go into the top group and EntryRecorded is not raised; if the top
      // is not a group, the entry is dropped and no update flags are raised.
      if (this.recordingGroup)
      {
        UndoGroupEntry Peek = UndoS.Peek() as UndoGroupEntry;
        if (Peek == null) return;
        Peek.Add(entry);
      }
      else
      {
        this.UndoS.Push(entry);
        this.Fire_EntryRecorded(new UndoStackEventArgs(entry));
      }
      Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.CheckBB);
    }
    internal UndoEntry Pop() { return this.UndoS.Pop(); }
    internal UndoEntry ReplaceTop(UndoEntry entry)
    {
      // Swaps the top entry without raising events; the displaced entry is returned to the caller.
      UndoEntry old = this.UndoS.Pop();
      this.UndoS.Push(entry);
      return old;
    }
    internal void MergeMultipleSelection(object[] selectedObjects)
    {
      UndoMultiplePropertyChange entry = new UndoMultiplePropertyChange(this._uso);
      int count = selectedObjects.Length;
      int index = 0;
      // Walks the selection from last to first, comparing each object with the current top; with
      // selection A, B and B's change above A's, both are popped in turn. A mismatch does not end
      // the loop, and nothing is pushed if no entry matched.
      while (index < count)
      {
        UndoPropertyChange peek = this.UndoS.Count > 0 ? this.UndoS.Peek() as UndoPropertyChange : null;
        if (peek != null && peek.Obj.Equals(selectedObjects[count - index - 1]))
        {
          entry.Add(peek);
          this.UndoS.Pop();
        }
        ++index;
      }
      if (entry.Count <= 0)
        return;
      this.UndoS.Push(entry);
    }
    ~UndoStack() { this.Dispose(false); }
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
      // Only the current top pair of stacks is disposed; pairs below it from PushStack are
      // untouched, and the finalizer path releases nothing.
      if (disposing)
      {
        this._uso = null;
        foreach (UndoEntry undoEntry in this.RedoS)
          undoEntry.Dispose();
        this.RedoS.Clear();
        foreach (UndoEntry undoEntry in this.UndoS)
          undoEntry.Dispose();
        this.UndoS.Clear();
      }
    }
    /// <summary>
    /// Always the top inner stack, so after PushStack all recording and replay use fresh empty
    /// stacks until PopStack.
    /// </summary>
    internal Stack<UndoEntry> UndoS { get { return this._undoStack.Peek(); } }
    internal Stack<UndoEntry> RedoS { get { return this._redoStack.Peek(); } }
    private readonly Stack<Stack<UndoEntry>> _undoStack = new Stack<Stack<UndoEntry>>();
    private readonly Stack<Stack<UndoEntry>> _redoStack = new Stack<Stack<UndoEntry>>();
    private int dontRecord = 0;
    private bool isInUndo;
    private bool isInRedo;
    private bool recordingGroup;
    /// <summary>
    /// Starts at 0, so undoing back to an empty history reports unmodified even before any save.
    /// </summary>
    private int undoSavePoint;
    private uint groupLevel = 0;
    internal void PushStack()
    {
      this._undoStack.Push(new Stack<UndoEntry>());
      this._redoStack.Push(new Stack<UndoEntry>());
    }
    internal void PopStack()
    {
      // Discards the top pair without disposing its entries and makes the previous pair current
      // again.
      Stack<UndoEntry> stack1 = this._undoStack.Pop();
      Stack<UndoEntry> stack2 = this._redoStack.Pop();
    }
    /// <summary>
    /// Suspends recording for a using scope: the constructor stops recording and Dispose resumes
    /// it. A null owner suspends nothing, and the finalizer path does not resume.
    /// </summary>
    public class Lock : IDisposable
    {
      private readonly UndoStack US;
      public Lock(IUndoStackOwner uso) { if (uso == null) return; this.US = uso.UndoStack; US?.StopRecording(); }
      ~Lock() { this.Dispose(false); }
      public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
      private void Dispose(bool disposing)
      {
        if (!disposing) return;
        UndoStack Undo = this.US;
        if (Undo == null) return;
        Undo.ResumeRecording();
      }
    }
  }
}
