/*
 * Describes the msedge.exe browser to the WebBrowser base under the name "Edge", with the same
 * window class and sandbox setting as ChromeBrowser. Initialize runs and default-browser status is
 * recorded once. Launch passes --no-sandbox to the base launcher, and a fixed debugging port is
 * exposed.
 */
using System;

namespace MetaWebEx
{
    public class MsEdgeBrowser : WebBrowser
    {
        /// <summary>
        /// Stored from the constructor argument; nothing in this class reads it.
        /// </summary>
        protected int _appGeneration;

        public MsEdgeBrowser(int appGeneration) : base(WebBrowserId.MsEdge)
        {
            try
            {
                // Assigned after the base constructor has run, so it replaces any name the base
                // set.
                _name = "Edge";
                _mainModuleName = "msedge.exe";
                _windowClassName = "Chrome_WidgetWin_1";
                _isSandboxable = true;

                _appGeneration = appGeneration;

                Initialize();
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
            return LaunchUsingDefaultPath(url, "MsEdgeBrowser", "--no-sandbox");
        }

        public static int GetDebuggingPort()
        {
            int msEdgeDebuggingPort = 19225;
            
            // One above ChromeBrowser's 19224, so the two ports never coincide.
            return msEdgeDebuggingPort;
        }

        protected bool IsDefault()
        {
            string defaultBrowserName = null;

            defaultBrowserName = GetDefaultBrowserName();

            // Case-insensitive prefix test: "msedge" matches, while "Edge" and "Microsoft Edge" do
            // not.
            return (defaultBrowserName.IndexOf(@"MSEdge", StringComparison.OrdinalIgnoreCase) == 0);
        }

    }
}
