/*
 * Describes Chrome to the WebBrowser base: the module name, the window class and sandbox support
 * are set, Initialize runs, and then whether Chrome is the system default browser is worked out
 * once. Launch goes through the base's default-path launcher with an extra --no-sandbox argument.
 * A fixed debugging port is exposed to callers.
 */
using System;

namespace MetaWebEx
{
    public class ChromeBrowser : WebBrowser
    {
        /// <summary>
        /// Stored from the constructor argument; nothing in this class reads it.
        /// </summary>
        protected int _appGeneration;

        public ChromeBrowser(int appGeneration) : base(WebBrowserId.Chrome)
        {
            try
            {
                _mainModuleName = "chrome.exe";
                _windowClassName = "Chrome_WidgetWin_1";
                _isSandboxable = true;

                _appGeneration = appGeneration;

                Initialize();
                // Computed once here, after Initialize, so _isDefault does not follow later
                // changes of the default browser.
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
            return LaunchUsingDefaultPath(url, "ChromeBrowser", "--no-sandbox");
        }

        public static int GetDebuggingPort()
        {
            const int chromeDebuggingPort = 19224;
            
            return chromeDebuggingPort;
        }

        protected bool IsDefault()
        {
            string defaultBrowserName = null;

            defaultBrowserName = GetDefaultBrowserName();

            // IndexOf == 0 means a case-insensitive prefix match. "chrome" passes the first test
            // and "Google Chrome" passes the second, while "Microsoft Edge" passes neither.
            return ((defaultBrowserName.IndexOf(@"Chrome", StringComparison.OrdinalIgnoreCase) == 0)
                 || (defaultBrowserName.IndexOf(@"Google Chrome", StringComparison.OrdinalIgnoreCase) == 0));
        }

    }
}
