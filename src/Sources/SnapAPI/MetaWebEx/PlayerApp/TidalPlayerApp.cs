/*
 * Describes the TIDAL player to the PlayerApp base: the module name, the window class and a
 * one-instance limit are set, then Initialize runs. A failing constructor disposes and rethrows.
 * Disposal has no resources of its own and hands off to the base.
 */
using System.Management;

namespace MetaWebEx
{
    public class TidalPlayerApp : PlayerApp
    {
        public TidalPlayerApp() : base(PlayerAppId.Tidal)
        {
            try
            {
                _mainModuleName = "TIDAL.exe";
                _windowClassName = "Chrome_WidgetWin_1";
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
            // The owned path runs DoDispose and the finalizer path runs DoDisownedDispose. In
            // both, base.Dispose sits in finally, so the base cleans up even if the local step
            // throws.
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
                Initialize();

                return _isInstalled;
            }
        }

    }
}
