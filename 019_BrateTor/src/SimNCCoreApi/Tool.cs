using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Base of the tool wrappers (mill, turn, wire, DED and polygon cutting tools).
    /// </summary>
    public abstract partial class Tool : BaseObject
    {
        public Tool()
            : base()
        {
        }
    }

    /// <summary>
    /// Base of the tool descriptions.
    /// </summary>
    public abstract class ToolDescription : BaseDescription
    {
        public ToolDescription()
            : base()
        {
        }
    }

    /// <summary>
    /// Base of the motion containers that belong to one machining technology.
    /// </summary>
    public abstract class TechMotionContainer : BaseMotionContainer
    {
        public TechMotionContainer()
            : base()
        {
        }
    }
}
