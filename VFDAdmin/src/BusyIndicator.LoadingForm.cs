/*
 * Shows a topmost StatusForm with a message on its own thread and closes it from another.
 * ShowFrmLoading creates the form into the shared static frmLoading and runs its message loop
 * there. Hide holds the mutex and waits for that form and its handle, then has the form's thread
 * run CloseFrmShow through Invoke, which closes the form and clears frmLoading.
 */
using System.Windows.Forms;
using System.Threading;

public sealed partial class BusyIndicator
{
    static StatusForm frmLoading;

    /// <summary>
    /// 显示StatusForm窗体
    /// </summary>
    /// <param name="message">提示信息</param>
    private  static void ShowFrmLoading(Form form, string message)
    {
        frmLoading = new StatusForm();
        if (form != null)
        {
            frmLoading.StartPosition = FormStartPosition.Manual;
            // Centres over the given form using integer division: a form at X 100 that is 800
            // wide, with a 200-wide status form, gives X = 100 + 300 = 400.
            frmLoading.Location = new System.Drawing.Point(form.Location.X + (form.Width - frmLoading.Width) / 2, form.Location.Y + (form.Height - frmLoading.Height) / 2);
        }
        else
        {
            frmLoading.StartPosition = FormStartPosition.CenterScreen;
        }
       
        frmLoading.TopMost = true;
        frmLoading.TopLevel = true;
        frmLoading.SetMessage(message);
        Application.Run(frmLoading);
    }

    /// <summary>
    /// 关闭StatusForm窗体
    /// </summary>
    public static void Hide(bool needDelay)
    {
        mutex.WaitOne();
        if (needDelay)
        {
            System.Threading.Thread.Sleep(700);
        }
        // Show's thread may not have made the form yet; wait for it, or the form stays up.
        while (isShow && frmLoading == null && threadShow.IsAlive)
        {
            System.Threading.Thread.Sleep(10);
        }

        if (frmLoading != null)
        {
            while (!frmLoading.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(10);
            }
            try
            {
                // Exceptions from Invoke are ignored, so Hide still resets its state and releases
                // the mutex.
                frmLoading.Invoke(new CloseAction(CloseFrmShow));
            }
            catch { }
        }
        else
        {
            BusyIndicatorState.EnableControl(false);
        }

        isShow = false;
        messagStarttime = 0;
        mutex.ReleaseMutex();
    } 

    /// <summary>
    /// 调用委托关闭StatusForm
    /// </summary>
    private static void CloseFrmShow()
    {
        frmLoading.Close();
        frmLoading = null;
        BusyIndicatorState.EnableControl(false);
    }

    /// <summary>
    /// 关闭StatusForm窗体的委托声明
    /// </summary>
    private delegate void CloseAction();
}
