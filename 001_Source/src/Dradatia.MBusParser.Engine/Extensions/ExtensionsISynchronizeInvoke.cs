/*
 * Reads the SynchronizationContext of the thread that owns an ISynchronizeInvoke object by running
 * a small delegate on that thread through Invoke; a null object yields null.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace Dradatia.MBusParser.Engine.Extensions.ISynchronizeInvoke
{
    public static class ExtensionsISynchronizeInvoke
    {
        public static SynchronizationContext GetSynchronizationContext(this System.ComponentModel.ISynchronizeInvoke sync)
        {
            return sync?.Invoke(new Func<SynchronizationContext>(() => SynchronizationContext.Current), null) as SynchronizationContext;
        }
    }
}
