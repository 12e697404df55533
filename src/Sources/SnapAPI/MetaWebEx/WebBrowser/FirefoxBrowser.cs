/*
 * Describes Firefox to the WebBrowser base, marking it video-recordable, then runs Initialize and
 * records once whether Firefox is the default browser. Launch uses the base's default-path
 * launcher. SwitchFullscreen sends F11 to the browser window, but only when that window still has
 * a caption.
 */
using System;

namespace MetaWebEx
{
    public class FirefoxBrowser : WebBrowser
    {
        public FirefoxBrowser() : base(WebBrowserId.Firefox)
        {
            try
            {
                _mainModuleName = "firefox.exe";
                _windowClassName = "MozillaWindowClass";
                _isVideoRecordable = true;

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
            return LaunchUsingDefaultPath(url, "FirefoxBrowser");
        }

        protected bool IsDefault()
        {
            string defaultBrowserName = GetDefaultBrowserName();

            // Case-insensitive prefix test: "firefox" matches, while "Mozilla Firefox" does not,
            // because the match must start at index 0.
            return (defaultBrowserName.IndexOf("Firefox", StringComparison.OrdinalIgnoreCase) == 0);
        }

        protected unsafe bool SwitchFullscreen()
        {
            const int GWL_STYLE = -16;
            const int WS_CAPTION = 0x00C00000;
            const uint WM_KEYDOWN = 0x0100;
            const uint VK_F11 = 0x7A;

            // GetBrowserWindow receives 10 * 1000 = 10000. A null handle means no window was
            // found, and the method returns false.
            HWND__* browserWindowHandle = GetBrowserWindow(10 * 1000);
            
            // WS_CAPTION is tested on the window style. A window without a caption gets no key
            // press, and the method reports false.
            if ((browserWindowHandle != null) && ((Module1.GetWindowLongW(browserWindowHandle, GWL_STYLE) & WS_CAPTION) != 0))
            {
                // lParam 1 gives the WM_KEYDOWN a repeat count of one. SendMessageW returns only
                // after the window has processed the message.
                Module1.SendMessageW(browserWindowHandle, WM_KEYDOWN, VK_F11, 1);

                return true;
            }

            return false;
        }
    }
}
