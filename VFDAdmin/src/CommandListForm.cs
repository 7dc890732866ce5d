/*
 * Shows a paged, read-only grid of server commands for one partner registration and lets the user
 * send an acknowledgement for a command by clicking its image column. The constructor builds the
 * controls, localizes them, sets up the columns and loads the first page. The navigation buttons
 * go through NavigateTo, which moves currentPage and calls BindRecords; BindRecords fetches one
 * page plus the total count and hands the count to UpdatePaging, which sets the page count,
 * buttons and labels. A click on an eligible row fills serverCommand and vfdMaster and starts the
 * background worker, whose DoWork runs SendAcknowledgement and writes acknowledged; the completion
 * handler reports the result, reloads page one and clears the shared fields. In payload mode a
 * four-column layout is used and the click and hover handlers do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torvemex.VFDBox.Core.Logging;
using VFD.DBManager;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;


public sealed class CommandListForm : Form
{
    /// <summary>
    /// Selects the move NavigateTo makes; only these four members are handled by its switch.
    /// </summary>
    private enum PagingIndex
    {
        INDEX_FIRST = 0,
        INDEX_PREVIOUS = 1,
        INDEX_NEXT = 3,
        INDEX_LAST = 4
    }

    /// <summary>
    /// Maps each localizable object (the form, labels and CustomString holders) to its resource
    /// key; it is filled by InitializeLocalization and read by Global.LoadCulture.
    /// </summary>
    public Dictionary<object, string> TextByControl;

    private string partnerRegId;
    private string networkName;
    /// <summary>
    /// One-based page number; BindRecords is asked for rows starting at (currentPage - 1) *
    /// pageSize.
    /// </summary>
    private int currentPage = 1; //Current Page No
    /// <summary>
    /// Recomputed by UpdatePaging as the record total divided by pageSize, rounded up; NavigateTo
    /// uses it to clamp currentPage and to choose which buttons stay enabled.
    /// </summary>
    private int totalPages;
    private int pageSize = 20; //records per page
    /// <summary>
    /// Written by the background worker through SendAcknowledgement and read by the completion
    /// handler to decide whether to show the success message.
    /// </summary>
    private bool acknowledged;
    /// <summary>
    /// The proxy fields start empty and are overwritten only when the loaded configuration has the
    /// proxy enabled, so SendACK receives empty strings otherwise.
    /// </summary>
    private string proxyAddress = string.Empty;
    private string proxyUserName = string.Empty;
    private string proxyPassword = string.Empty;
    /// <summary>
    /// Chosen once in the constructor; it picks the column layout and switches off the
    /// acknowledgement click and the hover tooltips.
    /// </summary>
    private bool showPayload;
    /// <summary>
    /// Hand-off from the click handler to the worker thread: set before RunWorkerAsync and cleared
    /// to null in the completion handler.
    /// </summary>
    private ServerCommands serverCommand;
    private VFDMaster vfdMaster;
    private CustomString nextText;
    private CustomString previousText;
    private CustomString ofText;
    private CustomString pageText;
    private DriverAFileConfiguration driverConfig;

    private IContainer components = null;
    private Label lblTitle;
    private DataGridView dataGridView1;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private Label lblTotRec;
    private Label lblRec;
    private Label lblTotpgNo;
    private Label lblOf;
    private Label lblPage;
    private TextBox txtCrntPg;
    private Button btnFirst;
    private Button btnLast;
    private Button btnNext;
    private Button btnPrevious;
    private PictureBox pictureBox1;
    private BackgroundWorker backgroundWorker1;

    /// <summary>
    /// Builds only the controls; no columns are configured, no localization is applied and no data
    /// is loaded.
    /// </summary>
    public CommandListForm()
    {
        InitializeComponent();
    }

    public CommandListForm(string partnerRegId, string networkName, string language, bool payload = false)
    {
        showPayload = payload;
        this.partnerRegId = partnerRegId;
        this.networkName = networkName;

        // InitializeComponent must run before the localization steps, because the labels it
        // creates are used as dictionary keys and a null key would make Dictionary.Add throw.
        InitializeComponent();
        
        LoadCustomStrings();
        InitializeLocalization();
        LocalizationOperation(language);
        if (!string.IsNullOrEmpty(networkName))
        {
            // Appended after LocalizationOperation, so the localized title text is not overwritten
            // and the network name is added after the translated text.
            lblTitle.Text += StringTable.bae(-1048989796) + networkName + StringTable.bae(-1048989801);
        }
        // Columns are set before the first bind because AutoGenerateColumns is turned off and rows
        // only appear under columns whose DataPropertyName matches.
        ConfigureColumns();
        BindRecords(0, pageSize);
        // The picture box serves as a busy indicator and is shown only while the acknowledgement
        // worker runs.
        pictureBox1.Hide();
    }

    /// <summary>
    /// Reads the driver configuration from its file each time it is called; if the file does not
    /// exist, driverConfig.Config keeps whatever the new DriverAFileConfiguration holds.
    /// </summary>
    private void LoadConfig()
    {
        DataManager dm = new DataManager();
        driverConfig = new DriverAFileConfiguration();
        if (System.IO.File.Exists(driverConfig.FileName))
        {
            driverConfig.Config = dm.GetDatafromConfig(driverConfig.FileName);
        }
    }

    /// <summary>
    /// Creates the CustomString holders that InitializeLocalization registers as keys, so this has
    /// to run first.
    /// </summary>
    private void LoadCustomStrings()
    {
        nextText = new CustomString(StringTable.bae(-1049057874));
        previousText = new CustomString(StringTable.bae(-1049057861));
        ofText = new CustomString(StringTable.bae(-1049057909));
        pageText = new CustomString(StringTable.bae(-1049057895));
    }

    /// <summary>
    /// Derives the page count from the record total and sets the four navigation buttons and the
    /// page labels. A total of zero returns at once, so the labels and buttons keep their earlier
    /// state. For 45 records and pageSize 20, Ceiling(45 / 20) gives 3 pages; on page 1 First and
    /// Previous are disabled, and on page 3 Next and Last are disabled.
    /// </summary>
    private void UpdatePaging(Int64 totalRecords)
    {
        int Total_Rec = (int)totalRecords;
        if (Total_Rec == 0)
        {
            return;
        }

        this.totalPages = 0;
        if (Total_Rec > 0)
        {
            // totalPages was just reset to 0, so this branch runs only when currentPage is 0,
            // moving it to the first page.
            if (totalPages == 0 && currentPage == 0)
            {
                currentPage = 1;
                btnFirst.Enabled = true;
                btnPrevious.Enabled = false;
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }

            // Decimal division keeps the fraction so Ceiling rounds a partial last page up: 41
            // records give 3 pages, and 40 give 2.
            totalPages = (int)Math.Ceiling((decimal)Total_Rec / (decimal)pageSize);
            if (currentPage == 1 || totalPages == 1)
            {
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
            }
            else
            {
                btnPrevious.Enabled = true;
                btnFirst.Enabled = true;
            }

            if (currentPage >= totalPages)
            {
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }

            // Pulls currentPage back to the last page when the total has shrunk, as can happen
            // after a reload.
            if (currentPage > totalPages)
            {
                currentPage = totalPages;
            }
        }

        lblTotRec.Text = Total_Rec.ToString();
        lblTotpgNo.Text = totalPages.ToString();
        txtCrntPg.Text = currentPage.ToString();
    }

    private void btnLast_Click(object sender, EventArgs e)
    {
        NavigateTo(PagingIndex.INDEX_LAST);
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
        NavigateTo(PagingIndex.INDEX_NEXT);
    }

    private void btnPrevious_Click(object sender, EventArgs e)
    {
        NavigateTo(PagingIndex.INDEX_PREVIOUS);
    }

    private void btnFirst_Click(object sender, EventArgs e)
    {
        NavigateTo(PagingIndex.INDEX_FIRST);
    }

    /// <summary>
    /// Moves currentPage for the requested button, updates button states, and rebinds the grid at
    /// the new offset. An out-of-range currentPage forces a jump to the last or first page before
    /// the switch.
    /// </summary>
    private void NavigateTo(PagingIndex index)
    {
        if (currentPage > totalPages)
        {
            index = PagingIndex.INDEX_LAST;
        }
        if (currentPage < 1)
        {
            index = PagingIndex.INDEX_FIRST;
        }

        switch (index)
        {
            case PagingIndex.INDEX_FIRST:
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
                if(totalPages != 1)
                { 
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                }
                // Already on the first page, so the return skips a reload.
                if (currentPage == 1) { return; }
                currentPage = 1;
                break;

            case PagingIndex.INDEX_LAST:
                btnNext.Enabled = false;
                btnLast.Enabled = false;
                if (totalPages != 1)
                {
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;
                }
                // Already on the last page, so no query is made.
                if (currentPage == totalPages) { return; }
                currentPage = totalPages;
                break;

            case PagingIndex.INDEX_PREVIOUS:
                currentPage = currentPage - 1;
                if (currentPage <= 1)
                {
                    btnPrevious.Enabled = false;
                    btnFirst.Enabled = false;
                }
                btnNext.Enabled = true;
                btnLast.Enabled = true;
                break;

            case PagingIndex.INDEX_NEXT:
                currentPage = currentPage + 1;
                if (currentPage >= totalPages)
                {
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;
                }
                btnPrevious.Enabled = true;
                btnFirst.Enabled = true;
                break;
        }
        // Converts the one-based page into a zero-based row offset: page 3 with pageSize 20 gives
        // start_pos 40.
        int start_pos = (currentPage - 1) * pageSize;

        BindRecords(start_pos, pageSize);
    }

    /// <summary>
    /// Queries one page of server commands for partnerRegId through ManageServerCommands.List,
    /// which also returns the total row count in Total_Rec. The grid is bound to the result, the
    /// pager panel is hidden when the total is zero, and the total goes to UpdatePaging, which
    /// recomputes totalPages.
    /// </summary>
    public void BindRecords(int start_pos, int max_pos)
    {
        string IPAddress = string.Empty;
        ManageServerCommands mvm = new ManageServerCommands();
        int Total_Rec = 0;

        // Clearing DataSource first makes the grid drop the previous page before the new list is
        // bound.
        dataGridView1.DataSource = null;
        dataGridView1.DataSource = mvm.List(partnerRegId, start_pos, max_pos, out Total_Rec, IPAddress, StringTable.bae(-1048995979), StringTable.bae(-1049007606));

        totalPages = Total_Rec;
        if (Total_Rec > 0)
        {
            dataGridView1.Visible = true;
            dataGridView1.ReadOnly = true;
            panel1.Visible = true;
        }
        else
        {
            dataGridView1.Visible = false;
            panel1.Visible = false;
            dataGridView1.Visible = true;
        }
        UpdatePaging((long)Total_Rec);
        mvm = null;
    }

    /// <summary>
    /// Defines the grid columns by hand. Payload mode gets four columns; otherwise 19 text columns
    /// are created and an image column is inserted at index 3, which shifts the rest up to index
    /// 19, and all columns from index 4 on are hidden but still hold the row values the click and
    /// hover handlers read by name.
    /// </summary>
    public void ConfigureColumns()
    {
        if (showPayload)
        {
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.ColumnCount = 4;
            dataGridView1.RowTemplate.Height = 30;
            dataGridView1.Columns[0].HeaderText = StringTable.bae(-1048995979); dataGridView1.Columns[0].Name = StringTable.bae(-1049057861); dataGridView1.Columns[0].DataPropertyName = StringTable.bae(-1049057861); dataGridView1.Columns[0].Width = 60;
            dataGridView1.Columns[1].HeaderText = StringTable.bae(-1049057874); dataGridView1.Columns[1].Name = StringTable.bae(-1049057874); dataGridView1.Columns[1].DataPropertyName = StringTable.bae(-1049057874); dataGridView1.Columns[1].Width = 200;
            dataGridView1.Columns[2].HeaderText = StringTable.bae(-1049057900); dataGridView1.Columns[2].Name = StringTable.bae(-1049057818); dataGridView1.Columns[2].DataPropertyName = StringTable.bae(-1049057900); dataGridView1.Columns[2].Width = 100;
            dataGridView1.Columns[3].HeaderText = StringTable.bae(-1049057909); dataGridView1.Columns[3].Name = StringTable.bae(-1049057909); dataGridView1.Columns[3].DataPropertyName = StringTable.bae(-1049057848);
        }
        else
        {
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.ColumnCount = 19;
            dataGridView1.RowTemplate.Height = 30;
            dataGridView1.Columns[0].HeaderText = StringTable.bae(-1049057874); dataGridView1.Columns[0].Name = StringTable.bae(-1049057874); dataGridView1.Columns[0].DataPropertyName = StringTable.bae(-1049057849); dataGridView1.Columns[0].Width = 50;
            dataGridView1.Columns[1].HeaderText = StringTable.bae(-1049057834); dataGridView1.Columns[1].Name = StringTable.bae(-1049057861); dataGridView1.Columns[1].DataPropertyName = StringTable.bae(-1049057861); dataGridView1.Columns[1].Width = 30;
            dataGridView1.Columns[2].HeaderText = StringTable.bae(-1049057909); dataGridView1.Columns[2].Name = StringTable.bae(-1049057909); dataGridView1.Columns[2].DataPropertyName = StringTable.bae(-1049057848); dataGridView1.Columns[2].Width = 200;
            DataGridViewImageColumn dgvImg = new DataGridViewImageColumn();
            dgvImg.HeaderText = StringTable.bae(-1049057895); dgvImg.DataPropertyName = StringTable.bae(-1049056711); dgvImg.Name = StringTable.bae(-1049056711); dgvImg.ToolTipText = StringTable.bae(-1049056713); dgvImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // The inserted image column is the one the click and hover handlers look for at index
            // 3.
            this.dataGridView1.Columns.Insert(3, dgvImg);
            dataGridView1.Columns[3].Width = 100;
            dataGridView1.Columns[4].HeaderText = StringTable.bae(-1048995979); dataGridView1.Columns[4].Name = StringTable.bae(-1048995979); dataGridView1.Columns[4].DataPropertyName = StringTable.bae(-1048995979);
            dataGridView1.Columns[5].HeaderText = StringTable.bae(-1049056750); dataGridView1.Columns[5].Name = StringTable.bae(-1049056750); dataGridView1.Columns[5].DataPropertyName = StringTable.bae(-1049056750);
            dataGridView1.Columns[6].HeaderText = StringTable.bae(-1049056658); dataGridView1.Columns[6].Name = StringTable.bae(-1049056644); dataGridView1.Columns[6].DataPropertyName = StringTable.bae(-1049056658);
            dataGridView1.Columns[7].HeaderText = StringTable.bae(-1049057900); dataGridView1.Columns[7].Name = StringTable.bae(-1049057818); dataGridView1.Columns[7].DataPropertyName = StringTable.bae(-1049057900);
            dataGridView1.Columns[8].HeaderText = StringTable.bae(-1049056694); dataGridView1.Columns[8].Name = StringTable.bae(-1049056694); dataGridView1.Columns[8].DataPropertyName = StringTable.bae(-1049056694);
            dataGridView1.Columns[9].HeaderText = StringTable.bae(-1049056679); dataGridView1.Columns[9].Name = StringTable.bae(-1049056679); dataGridView1.Columns[9].DataPropertyName = StringTable.bae(-1049056679);
            dataGridView1.Columns[10].HeaderText = StringTable.bae(-1049056684); dataGridView1.Columns[10].Name = StringTable.bae(-1049056684); dataGridView1.Columns[10].DataPropertyName = StringTable.bae(-1049056684);
            dataGridView1.Columns[11].HeaderText = StringTable.bae(-1049056605); dataGridView1.Columns[11].Name = StringTable.bae(-1049056605); dataGridView1.Columns[11].DataPropertyName = StringTable.bae(-1049056605);
            dataGridView1.Columns[12].HeaderText = StringTable.bae(-1049056578); dataGridView1.Columns[12].Name = StringTable.bae(-1049056578); dataGridView1.Columns[12].DataPropertyName = StringTable.bae(-1049056578);
            dataGridView1.Columns[13].HeaderText = StringTable.bae(-1049056627); dataGridView1.Columns[13].Name = StringTable.bae(-1049056627); dataGridView1.Columns[13].DataPropertyName = StringTable.bae(-1049056627);
            dataGridView1.Columns[14].HeaderText = StringTable.bae(-1049056616); dataGridView1.Columns[14].Name = StringTable.bae(-1049056616); dataGridView1.Columns[14].DataPropertyName = StringTable.bae(-1049056616);
            dataGridView1.Columns[15].HeaderText = StringTable.bae(-1049056617); dataGridView1.Columns[15].Name = StringTable.bae(-1049056617); dataGridView1.Columns[15].DataPropertyName = StringTable.bae(-1049056617);
            dataGridView1.Columns[16].HeaderText = StringTable.bae(-1049056539); dataGridView1.Columns[16].Name = StringTable.bae(-1049056539); dataGridView1.Columns[16].DataPropertyName = StringTable.bae(-1049056539);
            dataGridView1.Columns[17].HeaderText = StringTable.bae(-1049057895); dataGridView1.Columns[17].Name = StringTable.bae(-1049057895); dataGridView1.Columns[17].DataPropertyName = StringTable.bae(-1049057895);
            dataGridView1.Columns[18].HeaderText = StringTable.bae(-1049056526); dataGridView1.Columns[18].Name = StringTable.bae(-1049056526); dataGridView1.Columns[18].DataPropertyName = StringTable.bae(-1049056526);
            dataGridView1.Columns[19].HeaderText = StringTable.bae(-1049056574); dataGridView1.Columns[19].Name = StringTable.bae(-1049056574); dataGridView1.Columns[19].DataPropertyName = StringTable.bae(-1049056574);
            dataGridView1.Columns[4].Visible = false;
            dataGridView1.Columns[5].Visible = false;
            dataGridView1.Columns[6].Visible = false;
            dataGridView1.Columns[7].Visible = false;
            dataGridView1.Columns[8].Visible = false;
            dataGridView1.Columns[9].Visible = false;
            dataGridView1.Columns[10].Visible = false;
            dataGridView1.Columns[11].Visible = false;
            dataGridView1.Columns[12].Visible = false;
            dataGridView1.Columns[13].Visible = false;
            dataGridView1.Columns[14].Visible = false;
            dataGridView1.Columns[15].Visible = false;
            dataGridView1.Columns[16].Visible = false;
            dataGridView1.Columns[17].Visible = false;
            dataGridView1.Columns[18].Visible = false;
            dataGridView1.Columns[19].Visible = false;
        }
        dataGridView1.AllowUserToAddRows = false;
    }

    private void btnFirst_MouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnFirst);
    }

    private void btnFirst_MouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnFirst);
    }

    private void btnPrevious_MouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnPrevious);
    }

    private void btnPrevious_MouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnPrevious);
    }

    private void btnNext_MouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnNext);
    }

    private void btnNext_MouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnNext);
    }

    /// <summary>
    /// Starts an acknowledgement for the clicked row when the click is in the image column of a
    /// data row (RowIndex below 0 is the header), a named cell matches an expected value and the
    /// status is not already ACK_SENT. The command fields come from hidden columns of that row. The
    /// grid is disabled and the busy picture shown before the worker starts, which keeps a second
    /// click from calling RunWorkerAsync while the worker is still busy.
    /// </summary>
    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (!showPayload)
        {
            DataGridViewRow current = null;
            acknowledged = false;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 3)
                {
                    current = dataGridView1.Rows[e.RowIndex];
                    if (current.Cells[StringTable.bae(-1049056694)].Value.ToString() == StringTable.bae(-1048988582) && Convert.ToInt32(current.Cells[StringTable.bae(-1049057895)].Value.ToString()) != (int)CommandStatus.ACK_SENT)
                    {
                        ManageVFDMaster lvdm = new ManageVFDMaster();

                        serverCommand = new ServerCommands();
                        vfdMaster = new VFDMaster();
                        serverCommand.RegId = current.Cells[StringTable.bae(-1049056750)].Value.ToString();
                        serverCommand.CommandId = current.Cells[StringTable.bae(-1049057861)].Value.ToString();
                        serverCommand.MsgToken = current.Cells[StringTable.bae(-1049056539)].Value.ToString();

                        
                        long result;
                        // Device details are loaded on the UI thread so the worker only reads
                        // vfdMaster and does no lookup of its own.
                        vfdMaster = lvdm.GetVFDDetails(partnerRegId, out result);
                        
                        dataGridView1.Enabled = false;
                        pictureBox1.Show();
                        // serverCommand and vfdMaster must be assigned before this call, since
                        // DoWork reads them on another thread.
                        backgroundWorker1.RunWorkerAsync();
                    }
                    else
                    {
                        MessageBox.Show(StringTable.bae(-1049056556), StringTable.bae(-1049056404), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on a worker thread; an exception thrown here reaches the completion handler through
    /// e.Error.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        acknowledged = SendAcknowledgement(vfdMaster, serverCommand);
    }

    /// <summary>
    /// Returns true only when every step succeeds: the master has an auth token, the current
    /// version lookup reports 0 in its out value with a non-empty string, SendACK returns 0, and
    /// the stored command status is updated to ACK_SENT. Each failure shows a message and returns
    /// false.
    /// </summary>
    private bool SendAcknowledgement(VFDMaster master, ServerCommands command)
    {
        bool flag = false;

        if (String.IsNullOrEmpty(master.AuthToken))
        {
            MessageBox.Show(StringTable.bae(-1049056436), StringTable.bae(-1049056354), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return flag;
        }

        VfdOperations cv = new VfdOperations();
        int item;
        String df = new ManageDownloadManager().GetCurrentVersion(out item);
        // An item value of 0 is the only case that goes on; any other value is shown to the user
        // together with the number.
        if (item == 0)
        {
            if (!String.IsNullOrEmpty(df))
            {
                // The configuration is reloaded on each acknowledgement, so changes to the config
                // file take effect without reopening the form.
                LoadConfig();
                if (driverConfig.Config.IsProxyEnable == 1)
                {
                    proxyAddress = driverConfig.Config.ProxyAddress;
                    proxyPassword = driverConfig.Config.ProxyPasscode;
                    proxyUserName = driverConfig.Config.ProxyUserName;
                }

                // A result of 0 is treated as success; any other code is shown to the user
                // together with the number.
                int flag2 = VfdOperations.SendACK(command, 0, master, proxyAddress, proxyUserName, proxyPassword, df, driverConfig.Config.IsDeviceConnectedToLocalServer, null);
                if (flag2 == 0)
                {
                    ManageServerCommands msr = new ManageServerCommands();

                    VFDLogger.LogInfoMessage(StringTable.bae(-1049056262) + command.CommandId);
                    // The command is marked ACK_SENT in local storage only after the send
                    // succeeded, which makes the click handler refuse it on later clicks.
                    if (msr.UpdateServerCommands(command.CommandId, (int)CommandStatus.ACK_SENT, flag2, 1, partnerRegId))
                    {
                        flag = true;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(StringTable.bae(-1049056314));
                    }
                }
                else
                {
                    MessageBox.Show(StringTable.bae(-1049057266) + flag2.ToString());
                }
            }
            else
            {
                MessageBox.Show(StringTable.bae(-1049057155));
            }
        }
        else
        {
            MessageBox.Show(StringTable.bae(-1049057090) + item.ToString());
        }
        return flag;
    }



    /// <summary>
    /// Runs after DoWork ends, with or without an error; BackgroundWorker raises it on the thread
    /// that started the worker. It reports the outcome, reloads page one so the new status is
    /// visible, re-enables the grid, clears the hand-off fields and hides the busy picture.
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            VFDLogger.LogErrorMessage(e.Error.ToString());
            MessageBox.Show(e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else if (acknowledged)
        {
            MessageBox.Show(StringTable.bae(-1049057074), StringTable.bae(-1049056972), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // Resetting to page 1 before BindRecords keeps currentPage in step with the offset 0 that
        // is loaded.
        currentPage = 1;
        BindRecords(0, pageSize);
        dataGridView1.Enabled = true;

        serverCommand = null;
        vfdMaster = null;
        pictureBox1.Hide();
    }

    /// <summary>
    /// Highlights the hovered image cell and picks its tooltip from the row's hidden status cells.
    /// The checks run in order and each match overwrites the tooltip, so the last matching
    /// condition decides the text shown.
    /// </summary>
    private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (!showPayload)
        {
            if (e.ColumnIndex == 3)
            {
                if (e.RowIndex >= 0)
                {
                    DataGridViewRow current = dataGridView1.Rows[e.RowIndex];
                    DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    cell.Style.BackColor = Color.Yellow;
                    if (Convert.ToInt32(current.Cells[StringTable.bae(-1049057895)].Value.ToString()) == (int)CommandStatus.ACK_SENT)
                    {
                        cell.ToolTipText = StringTable.bae(-1049057008);
                    }

                    if (current.Cells[StringTable.bae(-1049056694)].Value.ToString() == StringTable.bae(-1048991206))
                    {
                        cell.ToolTipText = StringTable.bae(-1049056908);
                    }

                    if (Convert.ToInt32(current.Cells[StringTable.bae(-1049057895)].Value.ToString()) == (int)CommandStatus.PROCESSED && current.Cells[StringTable.bae(-1049056694)].Value.ToString() == StringTable.bae(-1048988582))
                    {
                        cell.ToolTipText = StringTable.bae(-1049056856);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes the yellow highlight set on mouse enter by painting the cell white again.
    /// </summary>
    private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
        if (!showPayload)
        {
            if (e.ColumnIndex == 3)
            {
                if (e.RowIndex >= 0)
                {
                    DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    cell.Style.BackColor = System.Drawing.Color.White;
                }
            }
        }
    }

    /// <summary>
    /// Builds the object-to-key map that LocalizationOperation applies; it needs the controls and
    /// CustomString objects to exist already, and registering the same object twice would make Add
    /// throw.
    /// </summary>
    private void InitializeLocalization()
    {
        TextByControl = new Dictionary<object, string>();

        TextByControl.Add(this, StringTable.bae(-1049056879));
        TextByControl.Add(lblTitle, StringTable.bae(-1049056798));

        TextByControl.Add(lblOf, StringTable.bae(-1049019195));
        TextByControl.Add(lblPage, StringTable.bae(-1049019180));
        TextByControl.Add(lblRec, StringTable.bae(-1049019097));
        TextByControl.Add(nextText, StringTable.bae(-1049056780));
        TextByControl.Add(previousText, StringTable.bae(-1049056828));
        TextByControl.Add(ofText, StringTable.bae(-1049055703));
        TextByControl.Add(pageText, StringTable.bae(-1049055688));
    }

    /// <summary>
    /// Hands the map and the language name to Global.LoadCulture.
    /// </summary>
    private void LocalizationOperation(string languageName)
    {
        Global.LoadCulture(TextByControl, languageName);
    }

    /// <summary>
    /// Disposes the designer container only on an explicit dispose; the base call then disposes the
    /// child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out every control and wires the grid, button and worker events. Because the
    /// picture box is added to the form before the table panel, it sits above the grid in z-order
    /// and can cover it while it is shown.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandListForm));
        this.lblTitle = new Label();
        this.dataGridView1 = new DataGridView();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.panel1 = new Panel();
        this.lblTotRec = new Label();
        this.lblRec = new Label();
        this.lblTotpgNo = new Label();
        this.lblOf = new Label();
        this.lblPage = new Label();
        this.txtCrntPg = new TextBox();
        this.btnFirst = new Button();
        this.btnLast = new Button();
        this.btnNext = new Button();
        this.btnPrevious = new Button();
        this.pictureBox1 = new PictureBox();
        this.backgroundWorker1 = new BackgroundWorker();
        ((ISupportInitialize)this.dataGridView1).BeginInit();
        this.tableLayoutPanel1.SuspendLayout();
        this.panel1.SuspendLayout();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        this.SuspendLayout();
        // 
        // lblTitle
        // 
        this.lblTitle.BackColor = SystemColors.ActiveCaptionText;
        this.lblTitle.Cursor = Cursors.Default;
        this.lblTitle.Dock = DockStyle.Top;
        this.lblTitle.FlatStyle = FlatStyle.Flat;
        this.lblTitle.Font = new Font(StringTable.bae(-1048987010), 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lblTitle.ForeColor = Color.White;
        this.lblTitle.Location = new Point(0, 0);
        this.lblTitle.Name = StringTable.bae(-1048987045);
        this.lblTitle.Size = new Size(959, 47);
        this.lblTitle.TabIndex = 53;
        this.lblTitle.Text = StringTable.bae(-1049055732);
        this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        alternatingCellStyle.Font = new Font(StringTable.bae(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
        this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.BackgroundColor = Color.White;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = SystemColors.Window;
        defaultCellStyle.Font = new Font(StringTable.bae(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        defaultCellStyle.ForeColor = SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultCellStyle.WrapMode = DataGridViewTriState.False;
        this.dataGridView1.DefaultCellStyle = defaultCellStyle;
        this.dataGridView1.Location = new Point(3, 3);
        this.dataGridView1.Name = StringTable.bae(-1049055726);
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.Size = new Size(953, 321);
        this.dataGridView1.TabIndex = 60;
        this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
        this.dataGridView1.CellMouseEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
        this.dataGridView1.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.dataGridView1, 0, 0);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 47);
        this.tableLayoutPanel1.Name = StringTable.bae(-1049053673);
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tableLayoutPanel1.Size = new Size(959, 364);
        this.tableLayoutPanel1.TabIndex = 54;
        // 
        // panel1
        // 
        this.panel1.BackColor = Color.FromArgb(198, 198, 198);
        this.panel1.Controls.Add(this.lblTotRec);
        this.panel1.Controls.Add(this.lblRec);
        this.panel1.Controls.Add(this.lblTotpgNo);
        this.panel1.Controls.Add(this.lblOf);
        this.panel1.Controls.Add(this.lblPage);
        this.panel1.Controls.Add(this.txtCrntPg);
        this.panel1.Controls.Add(this.btnFirst);
        this.panel1.Controls.Add(this.btnLast);
        this.panel1.Controls.Add(this.btnNext);
        this.panel1.Controls.Add(this.btnPrevious);
        this.panel1.Dock = DockStyle.Bottom;
        this.panel1.Location = new Point(3, 330);
        this.panel1.Name = StringTable.bae(-1049025651);
        this.panel1.Size = new Size(953, 31);
        this.panel1.TabIndex = 61;
        // 
        // lblTotRec
        // 
        this.lblTotRec.Anchor = AnchorStyles.None;
        this.lblTotRec.AutoSize = true;
        this.lblTotRec.Location = new Point(662, 10);
        this.lblTotRec.Name = StringTable.bae(-1049025755);
        this.lblTotRec.Size = new Size(13, 13);
        this.lblTotRec.TabIndex = 10;
        this.lblTotRec.Text = StringTable.bae(-1048991206);
        // 
        // lblRec
        // 
        this.lblRec.Anchor = AnchorStyles.None;
        this.lblRec.AutoSize = true;
        this.lblRec.Location = new Point(592, 10);
        this.lblRec.Name = StringTable.bae(-1049055622);
        this.lblRec.Size = new Size(72, 13);
        this.lblRec.TabIndex = 9;
        this.lblRec.Text = StringTable.bae(-1049025763);
        // 
        // lblTotpgNo
        // 
        this.lblTotpgNo.Anchor = AnchorStyles.None;
        this.lblTotpgNo.AutoSize = true;
        this.lblTotpgNo.Location = new Point(493, 10);
        this.lblTotpgNo.Name = StringTable.bae(-1049025695);
        this.lblTotpgNo.Size = new Size(13, 13);
        this.lblTotpgNo.TabIndex = 8;
        this.lblTotpgNo.Text = StringTable.bae(-1048991206);
        // 
        // lblOf
        // 
        this.lblOf.Anchor = AnchorStyles.None;
        this.lblOf.AutoSize = true;
        this.lblOf.Location = new Point(476, 10);
        this.lblOf.Name = StringTable.bae(-1049025719);
        this.lblOf.Size = new Size(16, 13);
        this.lblOf.TabIndex = 7;
        this.lblOf.Text = StringTable.bae(-1049025723);
        // 
        // lblPage
        // 
        this.lblPage.Anchor = AnchorStyles.None;
        this.lblPage.AutoSize = true;
        this.lblPage.Location = new Point(374, 9);
        this.lblPage.Name = StringTable.bae(-1049025700);
        this.lblPage.Size = new Size(32, 13);
        this.lblPage.TabIndex = 6;
        this.lblPage.Text = StringTable.bae(-1049025622);
        // 
        // txtCrntPg
        // 
        this.txtCrntPg.Anchor = AnchorStyles.None;
        this.txtCrntPg.Location = new Point(410, 6);
        this.txtCrntPg.Name = StringTable.bae(-1049025625);
        this.txtCrntPg.Size = new Size(62, 20);
        this.txtCrntPg.TabIndex = 5;
        // 
        // btnFirst
        // 
        this.btnFirst.Anchor = AnchorStyles.None;
        this.btnFirst.BackColor = Color.FromArgb(2, 168, 243);
        this.btnFirst.FlatAppearance.BorderSize = 0;
        this.btnFirst.FlatStyle = FlatStyle.Flat;
        this.btnFirst.Font = new Font(StringTable.bae(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.btnFirst.ForeColor = Color.White;
        this.btnFirst.Location = new Point(301, 4);
        this.btnFirst.Name = StringTable.bae(-1049025633);
        this.btnFirst.Size = new Size(34, 23);
        this.btnFirst.TabIndex = 1;
        this.btnFirst.Text = StringTable.bae(-1049025568);
        this.btnFirst.UseVisualStyleBackColor = false;
        this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
        this.btnFirst.MouseEnter += new EventHandler(this.btnFirst_MouseEnter);
        this.btnFirst.MouseLeave += new EventHandler(this.btnFirst_MouseLeave);
        // 
        // btnLast
        // 
        this.btnLast.Anchor = AnchorStyles.None;
        this.btnLast.BackColor = Color.FromArgb(2, 168, 243);
        this.btnLast.FlatAppearance.BorderSize = 0;
        this.btnLast.FlatStyle = FlatStyle.Flat;
        this.btnLast.Font = new Font(StringTable.bae(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.btnLast.ForeColor = Color.White;
        this.btnLast.Location = new Point(554, 4);
        this.btnLast.Name = StringTable.bae(-1049025541);
        this.btnLast.Size = new Size(34, 23);
        this.btnLast.TabIndex = 4;
        this.btnLast.Text = StringTable.bae(-1049025587);
        this.btnLast.UseVisualStyleBackColor = false;
        this.btnLast.Click += new EventHandler(this.btnLast_Click);
        // 
        // btnNext
        // 
        this.btnNext.Anchor = AnchorStyles.None;
        this.btnNext.BackColor = Color.FromArgb(2, 168, 243);
        this.btnNext.FlatAppearance.BorderSize = 0;
        this.btnNext.FlatStyle = FlatStyle.Flat;
        this.btnNext.Font = new Font(StringTable.bae(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.btnNext.ForeColor = Color.White;
        this.btnNext.Location = new Point(514, 4);
        this.btnNext.Name = StringTable.bae(-1049025596);
        this.btnNext.Size = new Size(34, 23);
        this.btnNext.TabIndex = 2;
        this.btnNext.Text = StringTable.bae(-1049025578);
        this.btnNext.UseVisualStyleBackColor = false;
        this.btnNext.Click += new EventHandler(this.btnNext_Click);
        this.btnNext.MouseEnter += new EventHandler(this.btnNext_MouseEnter);
        this.btnNext.MouseLeave += new EventHandler(this.btnNext_MouseLeave);
        // 
        // btnPrevious
        // 
        this.btnPrevious.Anchor = AnchorStyles.None;
        this.btnPrevious.BackColor = Color.FromArgb(2, 168, 243);
        this.btnPrevious.FlatAppearance.BorderSize = 0;
        this.btnPrevious.FlatStyle = FlatStyle.Flat;
        this.btnPrevious.Font = new Font(StringTable.bae(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.btnPrevious.ForeColor = Color.White;
        this.btnPrevious.Location = new Point(338, 4);
        this.btnPrevious.Name = StringTable.bae(-1049026514);
        this.btnPrevious.Size = new Size(34, 23);
        this.btnPrevious.TabIndex = 3;
        this.btnPrevious.Text = StringTable.bae(-1049026508);
        this.btnPrevious.UseVisualStyleBackColor = false;
        this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
        this.btnPrevious.MouseEnter += new EventHandler(this.btnPrevious_MouseEnter);
        this.btnPrevious.MouseLeave += new EventHandler(this.btnPrevious_MouseLeave);
        // 
        // pictureBox1
        // 
        this.pictureBox1.BackColor = Color.White;
        this.pictureBox1.Image = ImageResources.apj();
        this.pictureBox1.Location = new Point(420, 160);
        this.pictureBox1.Name = StringTable.bae(-1048987479);
        this.pictureBox1.Size = new Size(111, 74);
        this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
        this.pictureBox1.TabIndex = 11;
        this.pictureBox1.TabStop = false;
        // 
        // backgroundWorker1
        // 
        this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
        this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
        // 
        // CommandListForm
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(198, 198, 198);
        this.ClientSize = new Size(959, 411);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Controls.Add(this.lblTitle);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringTable.bae(-1048986018));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.bae(-1049055668);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.bae(-1049055668);
        ((ISupportInitialize)this.dataGridView1).EndInit();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((ISupportInitialize)this.pictureBox1).EndInit();
        this.ResumeLayout(false);
    }
}
