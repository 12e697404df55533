/*
 * Owns a native CVistaSoundDeviceUtils pointer and frees it on disposal. Both Dispose(true) and
 * the finalizer path reach DoDisownedDispose, which is the only place the pointer is released.
 */
using System;

namespace MetaWebEx
{
    public class SoundDeviceUtilsManaged : ISoundDeviceUtils, IDisposable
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

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The owned path adds nothing beyond the unowned cleanup.
        /// </summary>
        private void DoDispose()
        {
            DoDisownedDispose();
        }

        private unsafe void DoDisownedDispose()
        {
            if (m_pSoundDeviceUtils != null)
            {
                Module1.delete(m_pSoundDeviceUtils, 4u);

                // Clearing the pointer makes a second Dispose skip the delete.
                m_pSoundDeviceUtils = null;
            }
        }

        unsafe private CVistaSoundDeviceUtils* m_pSoundDeviceUtils = null;
    }
}
