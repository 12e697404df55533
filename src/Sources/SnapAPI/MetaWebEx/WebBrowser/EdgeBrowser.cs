/*
 * Describes the Edge app to the WebBrowser base through the ApplicationFrameHost.exe process and
 * the ApplicationFrameWindow window class. It turns off high-speed video recording support before
 * Initialize runs. It overrides neither Launch nor default-browser detection, so both come from
 * the base. A failing constructor disposes and rethrows.
 */
using System.Security.Principal;

namespace MetaWebEx
{
    public class EdgeBrowser : WebBrowser
    {
        public EdgeBrowser() : base(WebBrowserId.Edge)
        {
            try
            {
                _mainModuleName = "ApplicationFrameHost.exe";
                _windowClassName = "ApplicationFrameWindow";
                _isHighSpeedVideoRecordingSupported = false; 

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
            // base.Dispose sits in finally on both paths, so the base cleans up even if the local
            // step throws.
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
    }
}
