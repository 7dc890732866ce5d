/*
 * Shows a message box whose title is always the translated information caption, with an icon
 * chosen by severity. Only QUESTION switches the buttons from OK to Yes/No, so the returned
 * DialogResult tells a question's caller whether Yes or No was chosen.
 */
using System.Windows.Forms;
using Torvemex.VFDBox.Common.Multilang;

public sealed class MessageBoxHelper
{
    public static DialogResult ShowMessage(string text, MessageSeverity msgType)
    {
        //Message就是你所说的消息窗口的内容,Info是对应窗口的标题.
        string title = MessageTextMap.Translate(ResourceKey._MessageBox_Information);

        MessageBoxButtons buttons = MessageBoxButtons.OK;

        MessageBoxIcon icon = MessageBoxIcon.None;
        switch (msgType)
        {
            case MessageSeverity.OK:
                icon = MessageBoxIcon.Information;
                break;
            case MessageSeverity.ERROR:
                icon = MessageBoxIcon.Error;
                break;
            case MessageSeverity.WARNING:
                icon = MessageBoxIcon.Warning;
                break;
            case MessageSeverity.QUESTION:
                icon = MessageBoxIcon.Question;
                buttons = MessageBoxButtons.YesNo;
                break;
            case MessageSeverity.EXCEPTION:
                icon = MessageBoxIcon.Error;
                break;
            // Any unlisted severity keeps no icon and a single OK button.
            default:
                break;
        }
        // DefaultDesktopOnly shows the box on the active desktop without an owner window; Button1
        // makes OK, or Yes for questions, the default.
        DialogResult result = System.Windows.Forms.MessageBox.Show(text, title, buttons, icon,
             MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        return result;
    }
}
