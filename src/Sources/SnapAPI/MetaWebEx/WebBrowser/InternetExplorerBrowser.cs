/*
 * Describes Internet Explorer to the WebBrowser base, with high-speed video recording turned off.
 * It runs Initialize and records once whether it is the default browser. Launch uses the base's
 * default-path launcher with no extra argument. A failing constructor disposes and rethrows.
 */
using System;

namespace MetaWebEx
{
    public class InternetExplorerBrowser : WebBrowser
    {
        public InternetExplorerBrowser() : base(WebBrowserId.InternetExplorer)
        {
            try
            {
                _mainModuleName = "iexplore.exe";
                _windowClassName = "IEFrame";
                _isHighSpeedVideoRecordingSupported = false; 

                Initialize();
                // Read once here after Initialize, so later changes of the default browser are not
                // reflected.
                _isDefault = IsDefault();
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

        public override bool Launch(string url)
        {
            return LaunchUsingDefaultPath(url, "InternetExplorerBrowser");
        }

        protected bool IsDefault()
        {
            string defaultBrowserName = GetDefaultBrowserName();

            // A case-insensitive prefix test on just two letters: "IE" and "iexplore" both match,
            // and so does any other name starting with "ie".
            return (defaultBrowserName.IndexOf("IE", StringComparison.OrdinalIgnoreCase) == 0);
        }

    }
}
