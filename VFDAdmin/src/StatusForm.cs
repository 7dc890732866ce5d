/*
 * The small busy window BusyIndicator shows on its own thread while a long task runs, and the
 * state it sets while it is up: the wait cursor of the application.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed class StatusForm : Form
{
    private readonly Label messageLabel = new Label();

    public StatusForm()
    {
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.ShowInTaskbar = false;
        this.ControlBox = false;
        this.Size = new Size(300, 90);
        this.messageLabel.Dock = DockStyle.Fill;
        this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.Controls.Add(this.messageLabel);
    }

    public void SetMessage(string message)
    {
        this.messageLabel.Text = message;
    }
}

public static class BusyIndicatorState
{
    public static void EnableControl(bool busy)
    {
        Application.UseWaitCursor = busy;
    }
}

public sealed partial class BusyIndicator
{
    private sealed partial class ThreadArguments
    {
        /// <summary>
        /// ShowAsync's thread: closes the busy window, after a short delay when AllowClose is set.
        /// </summary>
        public void Run()
        {
            Hide(AllowClose);
        }
    }
}
