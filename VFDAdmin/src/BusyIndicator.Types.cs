/*
 * Helper types that carry arguments into the busy indicator's worker threads; DoShow passes the
 * stored owner form and message to ShowFrmLoading.
 */
using System.Windows.Forms;

public sealed partial class BusyIndicator
{
    private sealed class ShowRequest
    {
        public Form Owner;
        public string Message;

        /// <summary>
        /// 显示StatusForm窗体
        /// </summary>
        public void DoShow()
        {
            ShowFrmLoading(Owner, Message);
        }
    }

    private sealed partial class ThreadArguments
    {
        public bool AllowClose;
    }
}
