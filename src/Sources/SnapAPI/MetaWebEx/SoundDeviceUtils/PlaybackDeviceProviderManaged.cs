/*
 * Prepares the native audio core when a playback device provider is created. The provider holds
 * nothing to release afterwards, so both disposal paths end in an empty DoDisownedDispose.
 */
using System;

namespace MetaWebEx
{
    public class PlaybackDeviceProviderManaged : IPlaybackDeviceProvider, IDisposable
    {
        unsafe public PlaybackDeviceProviderManaged()
        {
            // GetAudioCore is evaluated first and its result goes straight to InitializeAudioCore,
            // on every construction.
            Module1.InitializeAudioCore(Module1.GetAudioCore());
        }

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

        private void DoDisownedDispose()
        {
        }
    }
}
