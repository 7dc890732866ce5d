/*
 * Shows a notification-area icon with an Exit menu and keeps a message loop running on a hidden
 * form until Exit is chosen. Callers start the tray with an Icon or an icon file, then call
 * WaitForExit, which blocks in Application.Run until the Exit handler closes the hidden form;
 * StopTray only hides the icon.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    using System.Drawing;
    using System.Windows.Forms;

    public class SvcTray
    {
        NotifyIcon __notifyIcon = new NotifyIcon();
        ContextMenu __notifyCtxMenu = new ContextMenu();
        MenuItem __notifyMnuItemExit = new MenuItem("Exit");
        FormHiddenGeneric __hiddenForm = new FormHiddenGeneric();

        public SvcTray()
        {
        }

        public void StartTray(string description, Icon ico)
        {
            __notifyIcon.Icon = ico;
            __notifyIcon.Text = description;

            // The handler and menu item are added on every call, so calling StartTray twice on one
            // instance leaves two Exit entries.
            __notifyMnuItemExit.Click += new EventHandler(__handler_ExitMenuItem);
            __notifyCtxMenu.MenuItems.Add(__notifyMnuItemExit);
            __notifyIcon.ContextMenu = __notifyCtxMenu;

            __notifyIcon.Visible = true;
        }

        public void StartTray(string description, string icofilename)
        {
            Icon icon;
            try
            {
                if (string.IsNullOrEmpty(icofilename))
                {
                    icon = new Icon(SystemIcons.WinLogo, 64, 64);
                }
                else
                {
                    icon = new Icon(icofilename, 64, 64);
                }
            }
            catch
            {
                icon = new Icon(SystemIcons.WinLogo, 64, 64);
            }

            StartTray(description, icon);
        }


        public void WaitForExit()
        {
            // Blocks the calling thread in a message loop on the hidden form and returns only when
            // that form closes.
            Application.Run(__hiddenForm);
        }

        public void StopTray()
        {
            __notifyIcon.Visible = false;
        }

        /// <summary>
        /// Closing the hidden form ends Application.Run and so releases the thread waiting in
        /// WaitForExit.
        /// </summary>
        private void __handler_ExitMenuItem(object sender, EventArgs e)
        {
            __hiddenForm.Close();
        }
    }
}
