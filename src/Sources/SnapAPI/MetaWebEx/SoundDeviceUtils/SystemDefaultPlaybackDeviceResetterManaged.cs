/*
 * Routes disposal for the managed wrapper around a native CSystemDefaultPlaybackDeviceResetter
 * pointer. Public Dispose takes the owned path and then suppresses finalization. Both paths reach
 * DoDisownedDispose for the actual work.
 */
using System;

namespace MetaWebEx
{
    public partial class SystemDefaultPlaybackDeviceResetterManaged : ISystemDefaultPlaybackDeviceResetter, IDisposable
    {
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
            }
            else
            {
                DoDisownedDispose();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
                
            GC.SuppressFinalize(this);
        }

        private void DoDispose()
        {
            DoDisownedDispose();
        }

        /// <summary>
        /// Starts as null and holds the native resetter object that disposal is responsible for.
        /// </summary>
        unsafe private CSystemDefaultPlaybackDeviceResetter* m_pSystemDefaultPlaybackDeviceResetter = null;
    }
}
