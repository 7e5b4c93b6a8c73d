using System.Drawing;
using System.Windows.Forms;

namespace norletro.Classes
{
    /// <summary>
    /// Prepares the tray icon's balloon message; the caller shows it with ShowBalloonTip.
    /// </summary>
    internal class WindowsNotifier
    {
        private static WindowsNotifier instance;

        public static WindowsNotifier Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WindowsNotifier();
                }
                return instance;
            }
        }

        public NotifyIcon BuildWindowsNotifier(NotifyIcon notifyIcon, ToolTipIcon icon, string title, string text)
        {
            // A tray icon without an image is not shown, and neither is its balloon.
            if (notifyIcon.Icon == null)
            {
                notifyIcon.Icon = SystemIcons.Application;
            }
            notifyIcon.BalloonTipIcon = icon;
            notifyIcon.BalloonTipTitle = title;
            notifyIcon.BalloonTipText = text;
            notifyIcon.Visible = true;
            return notifyIcon;
        }
    }
}
