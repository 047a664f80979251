/*
 * Holds the outcome of a live cache operation: its resulting LiveCacheState and any exception
 * raised while running it.
 */
using System;

namespace Mouse
{
    public class LiveCacheArgs
    {
        private Exception mExecException;
        private LiveCacheState mState;

        public Exception ExecException
        {
            get { return mExecException; }
            set { mExecException = value; }
        }

        public LiveCacheState State
        {
            get { return mState; }
            set { mState = value; }
        }
    }
}
