/*
 * Base form that fills label texts, input limits, masks, column headers, combo items and menu
 * texts from a per-form XML configuration. On load it asks Re6Cache for the configuration keyed by
 * the form's Name and builds one name-to-value dictionary per control type. It then pushes each
 * value into the IMultilingual controls found by name. Keys for sub-items join the control name
 * and the sub-item with "-|-". ExportLabelTextAndParameters runs the reverse direction: it
 * collects current values from every IMultilingual control through GetComponentParameterized and
 * writes them through Re6Cache.WriteMapConfiguration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using System.Xml;
using System.Diagnostics;


namespace Torvemex.VFDBox.Common.Multilang
{
    public class BaseMap : Form
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; the form adds nothing to it
        /// itself.
        /// </summary>
        private IContainer components;

        #region Recursive Method to find control

        /// <summary>
        /// Recursive method to find control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="controlList"></param>
        private void FindControlRecursive(Control control, ref List<Control> controlList, string name)
        {
            #region Search for control with same name

            // Controls.Find with searchAllChildren false returns the direct children of this
            // control that have the given name; only those implementing IMultilingual are kept.
            Control[] aChild = control.Controls.Find(name, false);
            if (aChild != null)
            {
                foreach (var child in aChild)
                {
                    if (child is IMultilingual)
                    {
                        controlList.Add(child);
                    }
                }
            }

            #endregion

            #region Search for other containers

            // Then descends into each child. An IMultilingual child is searched only when its
            // Translatable flag is true, while any other control is always searched, so a
            // non-translatable container hides its subtree from this recursion.
            foreach (Control child in control.Controls)
            {
                if (child is IMultilingual)
                {
                    if (((IMultilingual)child).Translatable)
                        FindControlRecursive(child, ref controlList, name);

                }
                else
                {
                    FindControlRecursive(child, ref controlList, name);
                }
            }

            #endregion
        }

        /// <summary>
        /// Recursive method to find control.
        /// </summary>
        /// <param name="name"></param>
        private Control[] FindControlRecursive(string name)
        {
            // Entry point for the name search. It starts at the form itself and returns an empty
            // array when nothing matches.
            List<Control> controlList = new List<Control>();
            FindControlRecursive(this, ref controlList, name);
            return controlList.ToArray();
        }

        /// <summary>
        /// Recursive method to find control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="controlList"></param>
        private void FindControlRecursive(Control control, ref List<Control> controlList, bool isTopLevelControl)
        {
            #region Search for control with same name

            // With the flag set, the direct children implementing IMultilingual are collected.
            // Deeper ones are picked up when the loop below recurses into their parent.
            if (isTopLevelControl)
            {
                foreach (var child in control.Controls)
                {
                    if (child is IMultilingual)
                    {
                        controlList.Add(child as Control);
                    }
                }
            }

            #endregion

            #region Search for other containers

            foreach (Control child in control.Controls)
            {
                // Only children that themselves contain controls are recursed into, always with
                // the flag true, so IMultilingual children are gathered at every depth.
                // Translatable is not consulted here, unlike in the name search.
                if (child.Controls.Count > 0)
                {
                    bool topLevelControl = true;
                    FindControlRecursive(child, ref controlList, topLevelControl);
                }
            }

            #endregion
        }

        /// <summary>
        /// Recursive method to find control.
        /// </summary>
        private Control[] FindControlRecursive()
        {
            // Collects every IMultilingual control on the form; used by the export path.
            List<Control> controlList = new List<Control>();
            FindControlRecursive(this, ref controlList, true);
            return controlList.ToArray();
        }

        #endregion

        public BaseMap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler that occur during form load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Form.OnLoad raises the Load event first, so values set by Load handlers are then
            // overwritten by configured ones.
            base.OnLoad(e);

            // The lookup is keyed by this.Name. When null comes back, the form keeps its designer
            // values.
            XmlNode mapConfig = Re6Cache.Current.GetMapConfiguration(this.Name);

            if (mapConfig != null)
            {
                // Each call yields the entries configured for one control type, mapping a control
                // key to its value string.
                Dictionary<string, string> labelList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.Label", this.Name);
                Dictionary<string, string> textBoxList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.TextBox", this.Name);
                Dictionary<string, string> maskedTextBoxList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.MaskedTextBox", this.Name);
                Dictionary<string, string> dataGridList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.DataGridView", this.Name);
                Dictionary<string, string> radioButtonList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.RadioButton", this.Name);
                Dictionary<string, string> buttonList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.Button", this.Name);
                Dictionary<string, string> groupBoxList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.GroupBox", this.Name);
                Dictionary<string, string> checkBoxList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.CheckBox", this.Name);
                Dictionary<string, string> menuStripList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.MenuStrip", this.Name);
                Dictionary<string, string> comboBoxList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.ComboBox", this.Name);
                Dictionary<string, string> tabPageList = Re6Cache.Current.CreateTypeDictionary(mapConfig, "System.Windows.Forms.TabPage", this.Name);

                // Types are applied one after another. A name that appears under several types
                // changes a control only in the branch matching its runtime type.
                InitializeComponentParameterized(labelList, "System.Windows.Forms.Label");
                InitializeComponentParameterized(textBoxList, "System.Windows.Forms.TextBox");
                InitializeComponentParameterized(maskedTextBoxList, "System.Windows.Forms.MaskedTextBox");
                InitializeComponentParameterized(dataGridList, "System.Windows.Forms.DataGridView");
                InitializeComponentParameterized(radioButtonList, "System.Windows.Forms.RadioButton");
                InitializeComponentParameterized(buttonList, "System.Windows.Forms.Button");
                InitializeComponentParameterized(groupBoxList, "System.Windows.Forms.GroupBox");
                InitializeComponentParameterized(checkBoxList, "System.Windows.Forms.CheckBox");
                InitializeComponentParameterized(menuStripList, "System.Windows.Forms.MenuStrip");
                InitializeComponentParameterized(comboBoxList, "System.Windows.Forms.ComboBox");
                InitializeComponentParameterized(tabPageList, "System.Windows.Forms.TabPage");

            }
        }

        /// <summary>
        /// Applies one type's dictionary to the form. For each key it finds the matching controls
        /// and sets the property that fits controlType. A null or empty dictionary does nothing. An
        /// exception on one control is traced and the loop moves on, so one bad entry does not stop
        /// the rest.
        /// </summary>
        protected void InitializeComponentParameterized(Dictionary<string, string> list, string controlType)
        {
            if (list != null && list.Count > 0)
            {
                foreach (var key in list.Keys)
                {
                    string name = key;
                    string cComponentName = null;

                    // A key containing "-|-" addresses a sub-item; it is split at "-|-" into the
                    // control name and the sub-item name. For plain keys cComponentName stays
                    // null, and the DataGridView, MenuStrip and ComboBox branches then do nothing.
                    if (key.Contains("-|-"))
                    {
                        string[] keys = key.Split(new string[] { "-|-" }, StringSplitOptions.None);
                        name = keys[0];
                        cComponentName = keys[1];
                    }

                    // The search runs again for every key, so the cost grows with both the number
                    // of keys and the depth of the form.
                    Control[] controlArray = FindControlRecursive(name);

                    if (controlArray != null && controlArray.Length > 0)
                    {
                        for (int i = 0; i < controlArray.Length; i++)
                        {
                            Control ctrl = controlArray[i];

                            try
                            {
                                // The is-checks inside each case skip controls of another type
                                // that share the configured name.
                                switch (controlType)
                                {
                                    case "System.Windows.Forms.Label":
                                        if (ctrl is Label)
                                        {
                                            (ctrl as Label).Text = list[key];
                                        }

                                        break;
                                    case "System.Windows.Forms.TextBox":
                                        // Convert.ToInt32 throws on a non-numeric value and the
                                        // catch below traps it; "20" gives a MaxLength of 20.
                                        if (ctrl is TextBox)
                                        {
                                            (ctrl as TextBox).MaxLength = Convert.ToInt32(list[key]);
                                        }

                                        break;
                                    case "System.Windows.Forms.MaskedTextBox":
                                        if (ctrl is MaskedTextBox)
                                        {
                                            (ctrl as MaskedTextBox).Mask = list[key];
                                        }

                                        break;
                                    case "System.Windows.Forms.DataGridView":
                                        if (ctrl is DataGridView)
                                        {
                                            // Columns[name] returns null for an unknown column,
                                            // and the resulting exception is caught below.
                                            if (!string.IsNullOrEmpty(cComponentName))
                                            {
                                                (ctrl as DataGridView).Columns[cComponentName].HeaderText = list[key];
                                            }
                                        }

                                        break;
                                    case "System.Windows.Forms.RadioButton":
                                        if (ctrl is RadioButton)
                                        {
                                            (ctrl as RadioButton).Text = list[key];
                                        }

                                        break;
                                    case "System.Windows.Forms.Button":
                                        if (ctrl is Button)
                                        {
                                            (ctrl as Button).Text = list[key];
                                        }
                                        break;
                                    case "System.Windows.Forms.TabPage":
                                        if (ctrl is TabPage)
                                        {
                                            (ctrl as TabPage).Text = list[key];
                                        }
                                        break;
                                    case "System.Windows.Forms.GroupBox":
                                        if (ctrl is GroupBox)
                                        {
                                            (ctrl as GroupBox).Text = list[key];
                                        }
                                        break;
                                    case "System.Windows.Forms.CheckBox":
                                        if (ctrl is CheckBox)
                                        {
                                            (ctrl as CheckBox).Text = list[key];
                                        }
                                        break;
                                    case "System.Windows.Forms.MenuStrip":
                                        {
                                            // Only strips whose exact type is BaseMenuStrip
                                            // qualify; a plain MenuStrip or a subclass is skipped.
                                            if (ctrl.GetType() == typeof(BaseMenuStrip))
                                            {
                                                if (!string.IsNullOrEmpty(cComponentName))
                                                {
                                                    MenuStrip menuStrip = (MenuStrip)ctrl;
                                                    // The strip's own Text gets the value, then its
                                                    // items are walked with the whole dictionary, not
                                                    // just this key.
                                                    menuStrip.Text = list[key];

                                                    if (menuStrip.Items.Count > 0)
                                                    {
                                                        SetMenuTextInMS(menuStrip.Items, list);
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    case "System.Windows.Forms.ComboBox":
                                        {
                                            // Only exact BaseComboBox instances qualify, whereas
                                            // the export side accepts any ComboBox.
                                            if (ctrl.GetType() == typeof(BaseComboBox))
                                            {
                                                if (!string.IsNullOrEmpty(cComponentName))
                                                {
                                                    // A failed parse leaves -1, which the range check
                                                    // then rejects. For example, sub-item "2" on a combo
                                                    // with 5 items replaces item 2 with the configured
                                                    // text.
                                                    int index = -1;

                                                    try
                                                    {
                                                        index = int.Parse(cComponentName);
                                                    }
                                                    catch { }

                                                    if (index >= 0 && index < (ctrl as ComboBox).Items.Count)
                                                    {
                                                        (ctrl as ComboBox).Items[index] = list[key];
                                                    }

                                                }
                                            }
                                        }

                                        break;

                                    default:
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                //For design-time modification
                                Trace.TraceError("Control not properly setup in Designer file : {0}", ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the menu text in the MenuStrip items
        /// </summary>
        /// <param name="items"></param>
        /// <param name="list"></param>
        private void SetMenuTextInMS(ToolStripItemCollection items, Dictionary<string, string> list)
        {
            // For every key, the part after the first "-|-" is looked up among the items at all
            // depths, each found item gets that key's value, and its drop-down items are walked
            // too. A key with no "-|-" makes index 1 throw, which the catch in
            // InitializeComponentParameterized traps.
            foreach (string key in list.Keys)
            {
                ToolStripItem[] resultItems = items.Find(key.Split(new string[] { "-|-" }, StringSplitOptions.None)[1], true);

                if (resultItems != null && resultItems.Length > 0)
                {
                    for (int i = 0; i < resultItems.Length; i++)
                    {
                        resultItems[i].Text = list[key];

                        if ((resultItems[i] as ToolStripMenuItem).DropDownItems.Count > 0)
                        {
                            SetMenuTextInMS((resultItems[i] as ToolStripMenuItem).DropDownItems, list);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a type-name array and a parallel array of dictionaries. WriteMapConfiguration
        /// receives them index for index, so the two must stay the same length and order.
        /// </summary>
        private void ExportLabelTextAndParameters()
        {
            // The same eleven type names OnLoad reads back; adding one here without adding it
            // there means exported values are never applied.
            string[] supportedDataTypes = new List<string>(new string[] { "System.Windows.Forms.Label",
                "System.Windows.Forms.TextBox",
                "System.Windows.Forms.MaskedTextBox",
                "System.Windows.Forms.DataGridView",
                "System.Windows.Forms.RadioButton",
                "System.Windows.Forms.Button",
                "System.Windows.Forms.GroupBox",
                "System.Windows.Forms.CheckBox",
                "System.Windows.Forms.MenuStrip",
                "System.Windows.Forms.ComboBox",
                "System.Windows.Forms.TabPage"
            }).ToArray();

            Dictionary<string, string>[] returnValues = new Dictionary<string, string>[supportedDataTypes.Length];

            // Uses the flat collector, so controls are exported whatever their Translatable flag.
            Control[] controls = FindControlRecursive();

            for (int i = 0; i < supportedDataTypes.Length; i++)
            {
                returnValues[i] = GetComponentParameterized(supportedDataTypes[i], controls);

            }

            // The target name is built from the form's Name plus "_Config.xml".
            string mapName = @"/Torvemex.VFDBox.Resources.Old/scripts/xml/cowry/ui/mapConfiguration/" + this.Name + "_Config.xml";

            Re6Cache.Current.WriteMapConfiguration(mapName, this.Name, supportedDataTypes, returnValues);

        }


        /// <summary>
        /// Builds a key-to-value dictionary from the given controls that match controlType, the
        /// reverse of InitializeComponentParameterized. Dictionary.Add throws on a repeated key;
        /// the catch then drops the remaining entries of that control and continues with the next
        /// one.
        /// </summary>
        protected Dictionary<string, string> GetComponentParameterized(string controlType, Control[] controlArray)
        {
            Dictionary<string, string> listOfLabels = new Dictionary<string, string>();

            foreach (Control ctrl in controlArray)
            {
                string name = ctrl.Name;

                try
                {
                    switch (controlType)
                    {
                        case "System.Windows.Forms.Label":
                            if (ctrl is Label)
                            {
                                listOfLabels.Add(name, (ctrl as Label).Text);
                            }

                            break;
                        case "System.Windows.Forms.TextBox":
                            if (ctrl is TextBox)
                            {
                                // Stored as a decimal string; a TextBox left at its default gives
                                // "32767".
                                listOfLabels.Add(name, (ctrl as TextBox).MaxLength.ToString());
                            }

                            break;
                        case "System.Windows.Forms.MaskedTextBox":
                            if (ctrl is MaskedTextBox)
                            {
                                listOfLabels.Add(name, (ctrl as MaskedTextBox).Mask);
                            }

                            break;
                        case "System.Windows.Forms.DataGridView":
                            if (ctrl is DataGridView)
                            {
                                for (int j = 0; j < (ctrl as DataGridView).ColumnCount; j++)
                                {
                                    // Each column becomes its own entry, keyed for example as
                                    // "grid-|-Price" with the header text as value.
                                    string key = name + "-|-" + (ctrl as DataGridView).Columns[j].Name;
                                    listOfLabels.Add(key, (ctrl as DataGridView).Columns[j].HeaderText);
                                }
                            }

                            break;
                        case "System.Windows.Forms.RadioButton":
                            if (ctrl is RadioButton)
                            {
                                listOfLabels.Add(name, (ctrl as RadioButton).Text);
                            }

                            break;
                        case "System.Windows.Forms.TabPage":
                            if (ctrl is TabPage)
                            {
                                listOfLabels.Add(name, (ctrl as TabPage).Text);
                            }
                            break;
                        case "System.Windows.Forms.Button":
                            if (ctrl is Button)
                            {
                                listOfLabels.Add(name, (ctrl as Button).Text);
                            }
                            break;
                        case "System.Windows.Forms.GroupBox":
                            if (ctrl is GroupBox)
                            {
                                listOfLabels.Add(name, (ctrl as GroupBox).Text);
                            }
                            break;
                        case "System.Windows.Forms.CheckBox":
                            if (ctrl is CheckBox)
                            {
                                listOfLabels.Add(name, (ctrl as CheckBox).Text);
                            }
                            break;
                        case "System.Windows.Forms.MenuStrip":
                            {
                                // Exact BaseMenuStrip type is required here too, matching the load
                                // side.
                                if (ctrl.GetType() == typeof(BaseMenuStrip))
                                {
                                    MenuStrip menuStrip = (MenuStrip)ctrl;

                                    if (menuStrip.Items.Count > 0)
                                    {
                                        ReadAndFillMenus(menuStrip.Name, menuStrip.Items, ref listOfLabels);
                                    }
                                }

                                break;
                            }
                        case "System.Windows.Forms.ComboBox":
                            {
                                if (ctrl is ComboBox)
                                {
                                    for (int i = 0; i < ((ComboBox)ctrl).Items.Count; i++)
                                    {
                                        // One entry per item, keyed by the combo's name and the
                                        // item's index, for example "combo-|-0".
                                        string comboBoxIndex = name + "-|-" + i.ToString(); ;

                                        // Items are stored as their ToString text, so non-string
                                        // items lose their original type once the entry is loaded
                                        // back.
                                        listOfLabels.Add(comboBoxIndex, ((ComboBox)ctrl).Items[i].ToString());
                                    }
                                }
                            }

                            break;

                        default:
                            break;
                    }
                }
                catch (Exception)
                {
                    //For design-time modification
                }
            }

            return listOfLabels;
        }

        /// <summary>
        /// Flattens a menu tree into the dictionary. Every ToolStripMenuItem at any depth is keyed
        /// by the top strip's name, "-|-" and its derived name. Separators and other non-menu items
        /// are skipped.
        /// </summary>
        private void ReadAndFillMenus(string topMenu, ToolStripItemCollection items, ref Dictionary<string, string> list)
        {
            foreach (ToolStripItem item in items)
            {
                // When the item name holds no "-|-", LastIndexOf returns -1, so the whole name is
                // kept, for example "mnuFile".
                int separatorIndex = item.Name.LastIndexOf("-|-");
                string name = separatorIndex < 0 ? item.Name : item.Name.Substring(separatorIndex + 3);

                if (item is ToolStripMenuItem)
                {
                    // A repeated key makes Add throw; the exception reaches the catch in
                    // GetComponentParameterized.
                    list.Add(topMenu + "-|-" + name, item.Text);

                    if ((item as ToolStripMenuItem).DropDownItems.Count > 0)
                    {
                        ReadAndFillMenus(topMenu, (item as ToolStripMenuItem).DropDownItems, ref list);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called once from the constructor. It creates the components container and sets
        /// font-based scaling before any derived form adds its controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
