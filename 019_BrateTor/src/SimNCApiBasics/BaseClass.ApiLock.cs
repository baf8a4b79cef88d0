using System;

namespace BrateTor.SimNCApiBasics
{
    public abstract partial class BaseClass
    {
        /// <summary>
        /// Holds the engine's lock on an object from construction until Dispose.
        /// </summary>
        public sealed class ApiLock : IDisposable
        {
            private readonly BaseClass m_object;

            public ApiLock(BaseClass i_object)
            {
                m_object = i_object;
                Global.XAcquireLock(i_object);
            }

            public void Dispose()
            {
                Global.ReleaseLock(m_object);
            }
        }
    }
}
