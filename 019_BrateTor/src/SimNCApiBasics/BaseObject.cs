namespace BrateTor.SimNCApiBasics
{
    /// <summary>
    /// Base of the geometric objects that can be positioned and rendered (solids, workpieces,
    /// tools).
    /// </summary>
    public abstract class BaseObject : BaseRenderObject
    {
        public BaseObject()
            : base()
        {
        }
    }

    /// <summary>
    /// Base of the descriptions that say how an object is rendered.
    /// </summary>
    public abstract class BaseRenderDescription : BaseDescription
    {
        public BaseRenderDescription()
            : base()
        {
        }
    }
}
