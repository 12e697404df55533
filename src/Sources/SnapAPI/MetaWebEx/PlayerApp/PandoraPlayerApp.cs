/*
 * Describes the Pandora player to the PlayerApp base: the constructor sets the process module
 * name, the window class and a limit of one instance, then runs Initialize. A failure during
 * construction disposes the object and rethrows. Disposal has no resources of its own and hands
 * off to the base.
 */
using System.Management;

namespace MetaWebEx
{
    public class PandoraPlayerApp : PlayerApp
    {
        public PandoraPlayerApp() : base(PlayerAppId.Pandora)
        {
            try
            {
                // These fields are assigned before Initialize is called, so they are in place when
                // it runs.
                _mainModuleName = "Pandora.exe";
                _windowClassName = "ApplicationFrameWindow";

                _maxAllowedInstances = 1;
                Initialize();
            }
            catch
            {
                Dispose();

                throw;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DoDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    DoDisownedDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void DoDispose()
        {
            DoDisownedDispose();
        }

        private void DoDisownedDispose()
        {
        }


        public override bool IsInstalled
        {
            get
            {
                // Initialize runs again on every read, so the value returned is whatever that
                // latest run left in _isInstalled.
                Initialize();

                return _isInstalled;
            }
        }

    }
}
