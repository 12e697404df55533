/*
 * Describes the Spotify player to the PlayerApp base, allowing up to two instances. It adds a
 * Restart helper that tries a normal close and falls back to killing the process. Construction and
 * disposal follow the same guarded pattern as the other player apps, so a failing constructor
 * disposes and rethrows.
 */
using System.Management;

namespace MetaWebEx
{
    public class SpotifyPlayerApp : PlayerApp
    {
        /// <summary>
        /// Set to false in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        protected bool _isInstalledFromStore;

        public SpotifyPlayerApp() : base(PlayerAppId.Spotify)
        {
            try
            {
                _mainModuleName = "Spotify.exe";
                _windowClassName = "Chrome_WidgetWin_0";

                _maxAllowedInstances = 2;
                _isInstalledFromStore = false;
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
                Initialize();

                return _isInstalled;
            }
        }

        /// <summary>
        /// Returns true only when Close succeeds. If Close fails, Kill is called and false is
        /// returned whatever Kill reports. Neither path launches the app again.
        /// </summary>
        protected bool Restart()
        {
            if (!Close())
            {
                Kill();

                return false;
            }

            return true;
        }
    }
}
