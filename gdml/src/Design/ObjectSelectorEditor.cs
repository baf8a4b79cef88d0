namespace gdml.Design
{
    /// <summary>
    /// A property-grid editor that drops down a tree of values to pick one from; subclasses fill
    /// the tree in FillTreeWithData.
    /// </summary>
    public abstract class ObjectSelectorEditor : System.ComponentModel.Design.ObjectSelectorEditor
    {
    }
}
