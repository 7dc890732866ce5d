/*
 * Base of the activation and operation forms that VfdListForm opens by name. The static flags carry
 * the outcome of the last activation back to the caller once the dialog has closed:
 * OperationSucceeded (business registration), isActivated (KRA activation), dl (a VFD link made by
 * the tax-payer form); isDataSaved says whether a form saved what it was given; dm is the UI
 * language of Config.xml, which a form opened without one loads.
 */
using System.Windows.Forms;

public class BaseForm : Form
{
    public static bool OperationSucceeded;
    public static bool isActivated;
    public static bool dl;
    protected bool isDataSaved;
    protected string dm = Torvemex.VFDBox.Common.Global.GetCulture();
}
