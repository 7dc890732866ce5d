/*
 * Runs the busy indicator on background STA threads at highest priority. Show checks and sets a
 * static isShow flag under a static mutex, so calls made while the flag is set start no new
 * thread. ShowAsync starts its own thread every time, with no such check.
 */
using System.Windows.Forms;
using System.Threading;
using Torvemex.VFDBox.Common;

public sealed partial class BusyIndicator
{
    private static Thread threadShow;
    private static Thread threadAsync;
    private static Mutex mutex = new Mutex();
    private static bool isShow = false;
    private static double messagStarttime = 0d;

    /// <summary>
    /// 加载StatusForm窗体，并用子线程显示它
    /// </summary>
    /// <param name="parentForm">父窗体</param>
    /// <param name="strMessage">提示信息</param>
    public static void Show(Form parentForm, string strMessage)
    {
        // The request object is built before taking the mutex, so only the flag check and thread
        // start happen while it is held.
        ShowRequest param = new ShowRequest() { Owner = parentForm, Message = strMessage };

        // Holding the mutex makes the check and set of isShow one step, so two concurrent callers
        // cannot both start a display thread.
        mutex.WaitOne();
        if (!isShow)
        {
            BusyIndicatorState.EnableControl(true);
            isShow = true;

            // Records when this display began.
            messagStarttime = Global.GetCurrentTimeStamp();
            //启动显示loading窗体的线程
            threadShow = new Thread(param.DoShow);
            threadShow.IsBackground = true;
            // Threads that host Windows Forms windows must be single-threaded apartments.
            threadShow.SetApartmentState(ApartmentState.STA);
            threadShow.Priority = ThreadPriority.Highest;
            threadShow.Start();  
        }
        // Released on both paths, whether or not a thread was started.
        mutex.ReleaseMutex();
    }

    public static void ShowAsync(bool allowClose)
    {
        threadAsync = new Thread(new ThreadArguments() { AllowClose = allowClose }.Run);
        threadAsync.IsBackground = true;
        threadAsync.SetApartmentState(ApartmentState.STA);
        threadAsync.Priority = ThreadPriority.Highest;
        threadAsync.Start();
    }
}
