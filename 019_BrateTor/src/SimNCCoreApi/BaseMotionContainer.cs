/*
 * Declares an abstract base for motion container wrappers over BaseClass.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    public abstract class BaseMotionContainer : BaseClass
    {
        public BaseMotionContainer()
            : base()
        {
        }
    }
}
