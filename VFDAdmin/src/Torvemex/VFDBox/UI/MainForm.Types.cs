/*
 * The small types of the layout-model designer (MainForm), written from their callers:
 * MatchCandidate (a keyword or value selection on the receipt grid; the files also call it
 * CandidateData), ExtractionRule (a rule to learn; also called RuleItem), the row rules that pick
 * a search mode, the message kinds, the grid's cell tags and the item-row learning helpers, the
 * file dialog holder (also OpenDialogHolder, ImportDialogHolder) and ControlHelper.
 */
namespace Torvemex.VFDBox.UI
{
    using System.Collections.Generic;
    using Torvemex.VFDBox.Common.Xml;
    using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;

    /// <summary>
    /// One selection on the grid: its text, its rectangles, the rule it is mapped to and how the
    /// capture finds it.
    /// </summary>
    public class MatchCandidate
    {
        private string text = string.Empty;
        private List<TwcRect> rects = new List<TwcRect>();
        private List<TwcRect> mappingRects = new List<TwcRect>();
        // unassigned: RULE_INVOICE (0), the detection rule an opened model's detection line keeps
        private GuiRulesType ruleType;
        private FindTarget searchMode = FindTarget.SEARCH_TEXT_ONLY;
        private string paymentTypes = string.Empty;
        private bool mappingEnabled;
        private bool tabTextChanged;
        private GuiRulesType guiMode = GuiRulesType.None;
        private List<string> keywords = new List<string>();

        public bool IsMatched { get; set; }
        public string Text { get { return text; } set { text = value; } }
        public List<TwcRect> Rects { get { return rects; } set { rects = value; } }

        public void Store(bool matched) { IsMatched = matched; }
        public void Store(string value) { text = value; }
        public void Store(List<TwcRect> value) { rects = value; }
        public void Store(FindTarget value) { searchMode = value; }
        public void Set(bool matched) { IsMatched = matched; }
        public void Set(string value) { text = value; }
        public void Set(List<TwcRect> value) { rects = value; }
        public void Set(GuiRulesType value) { ruleType = value; }
        public void Set(FindTarget value) { searchMode = value; }

        public string GetText() { return text; }
        public void SetText(string value) { text = value; }
        public string GetTextKeyword() { return text; }
        public string GetEditText() { return text; }
        public void AddOcrText(string value) { text = value; }
        public string GetDescription() { return text; }
        /// <summary>The detection line's text is the model's detection text, its name (the identifier tab's description).</summary>
        public string GetName() { return text; }
        public string GetSearchItemText() { return text; }
        public void SetSearchItemText(string value) { text = value; }

        public List<TwcRect> GetRects() { return rects; }
        public void SetRects(List<TwcRect> value) { rects = value; }
        public List<TwcRect> GetValueRectangles() { return rects; }
        public List<TwcRect> GetAreaLayers() { return rects; }
        public void SetAreaLayers(List<TwcRect> value) { rects = value; }
        public List<TwcRect> GetPoints() { return rects; }
        public List<TwcRect> GetCells() { return rects; }
        public List<TwcRect> GetRectItemList() { return rects; }
        public void SetRectItemList(List<TwcRect> value) { rects = value; }

        public void AddMappingEnabled(bool value) { mappingEnabled = value; }
        public void AddMappingRects(List<TwcRect> value) { mappingRects = value; }
        public void SetTabTextChangedProperty(bool value) { tabTextChanged = value; }
        public void SetGuiMode(GuiRulesType value) { guiMode = value; }

        public GuiRulesType GetRuleType() { return ruleType; }
        public void SetRuleType(GuiRulesType value) { ruleType = value; }
        public GuiRulesType GetGuiRulesType() { return ruleType; }
        public void SetGuiRulesType(GuiRulesType value) { ruleType = value; }
        public void SetSearchType(GuiRulesType value) { ruleType = value; }

        public FindTarget GetSearchMode() { return searchMode; }
        public void SetSearchMode(FindTarget value) { searchMode = value; }
        public FindTarget GetSearchType() { return searchMode; }
        public void SetSearchType(FindTarget value) { searchMode = value; }
        public FindTarget GetFindTarget() { return searchMode; }
        public void SetFindTarget(FindTarget value) { searchMode = value; }
        public FindTarget GetSearchItemSearchType() { return searchMode; }
        public void SetSearchItemSearchType(FindTarget value) { searchMode = value; }

        public string GetPaymentTypes() { return paymentTypes; }
        public void SetPaymentTypes(string value) { paymentTypes = value; }
        public List<string> GetKeywords() { return keywords; }

        /// <summary>The value's first and second line of a two-line selection.</summary>
        public string GetFirstValue() { return rects.Count > 0 ? rects[0].Text : string.Empty; }
        public string GetSecondValue() { return rects.Count > 1 ? rects[1].Text : string.Empty; }
        public string GetCode() { return rects.Count > 0 && rects[0].ValueRect != null ? rects[0].ValueRect.Text : string.Empty; }

        public static ModelSearchType ToSearchType(FindTarget target) { return (ModelSearchType)(target + 1); }
        public static FindTarget ToFindTarget(ModelSearchType type) { return (FindTarget)(type - 1); }
        public static FindTarget GetSearchType(ModelSearchType type) { return ToFindTarget(type); }
        public static ModelSearchType GetModelSearchType(FindTarget target) { return ToSearchType(target); }
        /// <summary>The tag type of a rule: the inverse of InvoiceTagTableEntry.ConvertToGuiRulesType.</summary>
        public static ModelTagType ToTagType(GuiRulesType rule)
        {
            if (ToVatType(rule) > 0)
                return (int)rule % 2 == 0 ? ModelTagType.INVOICE_TAX_NET : ModelTagType.INVOICE_TAX_VALUE;
            foreach (ModelTagType type in System.Enum.GetValues(typeof(ModelTagType)))
                if (InvoiceTagTableEntry.ConvertToGuiRulesType(type, 0) == rule)
                    return type;
            return ModelTagType.INVOICE_TYPE_NONE;
        }
        public static ModelTagType ConvertGuiRuleTypeToPatternType(GuiRulesType rule) { return ToTagType(rule); }
        /// <summary>The tax slot (1 to 8) of a tax net or value rule, 0 for any other rule.</summary>
        public static int ToVatType(GuiRulesType rule)
        {
            return rule >= GuiRulesType.RULE_TAX_1_NET && rule <= GuiRulesType.RULE_TAX_8_VALUE ? (int)rule / 2 : 0;
        }
        public static GuiRulesType ToRuleType(ModelTagType type, int vat) { return InvoiceTagTableEntry.ConvertToGuiRulesType(type, vat); }
    }

    /// <summary>A rule the learning pass looks for, with the texts that suggest it.</summary>
    public class ExtractionRule
    {
        public ExtractionRule(GuiRulesType ruleType) { RuleType = ruleType; }
        public GuiRulesType RuleType { get; set; }
        public List<string> SuggestedTexts { get; set; }
        public GuiRulesType GetRuleType() { return RuleType; }
        public List<string> GetKeywords() { return SuggestedTexts ?? new List<string>(); }
    }

    /// <summary>Picks a search mode from where a rule's value stands.</summary>
    public class RowRule
    {
        private readonly bool valueOffset, sameRow, numeric;
        private readonly FindTarget searchMode;
        public RowRule(bool valueOffset, bool sameRow, bool numeric, FindTarget searchMode)
        {
            this.valueOffset = valueOffset; this.sameRow = sameRow; this.numeric = numeric; this.searchMode = searchMode;
        }
        public bool HasValueOffset() { return valueOffset; }
        public bool IsSameRow() { return sameRow; }
        public bool IsNumeric() { return numeric; }
        public FindTarget GetSearchMode() { return searchMode; }
    }

    /// <summary>The rules' flags (no validation, value on the same row): a rule set nowhere has its flag off.</summary>
    public class RuleFlags : Dictionary<GuiRulesType, bool>
    {
        public new bool this[GuiRulesType rule]
        {
            get { bool flag; return TryGetValue(rule, out flag) && flag; }
            set { base[rule] = value; }
        }
    }

    /// <summary>What a selection is shown for.</summary>
    public enum SaveMode2 { Primary, Secondary, Edit, Create = Primary, Rebind = Secondary }

    public enum DialogKind
    {
        MessageBoxInfo,
        MessageBoxError,
        MessageBoxWarning,
        MessageBoxQuestion,
        MessageBoxCritical,
        OK = MessageBoxInfo,
        Error = MessageBoxError,
        YesNo = MessageBoxQuestion
    }

    /// <summary>The tag of a grid cell: the character and the rectangle it belongs to.</summary>
    public class CellData
    {
        public CellData(bool hasValue) { HasValue = hasValue; }
        public bool HasValue { get; set; }
        public string Char { get; set; }
        public TwcRect RectItem { get; set; }
        public bool IsIcon { get; set; }
        /// <summary>The pixel width a blank cell stands for.</summary>
        public double IconRectItem { get; set; }
    }

    public class CharCell
    {
        public string Character { get; set; }
        public TwcRect RectItem { get; set; }
    }

    /// <summary>The blank width selected left and right of a selection's text.</summary>
    public class CellRangeSelection
    {
        public double LeftCount { get; set; }
        public double RightCount { get; set; }
        public double GetLeft() { return LeftCount; }
        public double GetRight() { return RightCount; }
    }

    public enum ColumnKind { QTY, UPC, Desc, Price, Total, PaidAmount }

    public enum Side { Left, Right }

    /// <summary>The rectangles of one receipt line and how many column titles it holds.</summary>
    public class RowGroup
    {
        public List<TwcRect> Rects { get; set; }
        public int Score { get; set; }
    }

    /// <summary>A keyword or value found by the learning pass.</summary>
    public class Candidate
    {
        public MatchCandidate Match { get; set; }
        public string Text { get; set; }
    }

    /// <summary>A file dialog and its FileOk check: the chosen file must open for reading.</summary>
    public class FileDialogHolder
    {
        public System.Windows.Forms.OpenFileDialog SourceDialog { get; set; }
        public System.Windows.Forms.OpenFileDialog OpenDialog { get { return SourceDialog; } set { SourceDialog = value; } }
        public System.Windows.Forms.OpenFileDialog ImportDialog { get { return SourceDialog; } set { SourceDialog = value; } }

        public void OnFileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                using (System.IO.File.OpenRead(SourceDialog.FileName)) { }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }
    }

    public static class ControlHelper
    {
        /// <summary>Switches a grid's double buffering (a protected property) on or off.</summary>
        public static void SetDataGridView(System.Windows.Forms.DataGridView grid, bool doubleBuffered)
        {
            typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(grid, doubleBuffered, null);
        }
    }
}
