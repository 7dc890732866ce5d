/*
 * Describes one tagged field of an invoice layout: the kind of value it holds (Type), an optional
 * VAT slot number and a payment string, plus the search type, text and rectangles inherited from
 * SearchItem. The constructor chains to SearchItem, and init then reapplies the search defaults
 * before resetting the tag fields. ConvertToGuiRulesType maps the tag kind and VAT slot to the
 * rule shown to users, and GuiRuleType turns that rule into a readable label. Equality combines
 * the tag kind, the VAT slot and the inherited search fields. CompareTo orders entries only by tag
 * kind, so a sort puts the invoice number and the two name identifiers first.
 */
using System;


using System.Xml.Serialization;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Common.Xml
{
    /// <summary>
    /// Implements IComparable so a List of entries can be sorted; ties are common because CompareTo
    /// looks only at Type.
    /// </summary>
    public partial class InvoiceTagTableEntry : SearchItem, IComparable<InvoiceTagTableEntry>
    {

        //Quering attributes

        private ModelTagType m_type = ModelTagType.INVOICE_TYPE_NONE;
        /// <summary>
        /// VAT slot number. ConvertToGuiRulesType uses it only for the tax net and tax value tags,
        /// and only when it is between 1 and 8.
        /// </summary>
        private int m_vat_type = 0;
        /// <summary>
        /// Held as one free-form string that nothing here parses; Equals and GetHashCode leave it
        /// out.
        /// </summary>
        private string m_payment_types = String.Empty;

        /// <summary>
        /// base() already runs SetDefaultValues, and init runs it again before setting the tag
        /// fields. A new entry therefore has no search type, empty text, an empty rectangle list,
        /// type INVOICE_TYPE_NONE and VAT slot 0.
        /// </summary>
        public InvoiceTagTableEntry() : base() { init(); }

        /// <summary>
        /// Key of the entry in its tag table (for example "PF.R.PT01", the receipt separator of a
        /// text export).
        /// </summary>
        public string TagKey { get; set; }

       
        public ModelTagType Type
        {
            get
            {
                return m_type;
            }
            set 
            {
                m_type = value;
            }
        }

        public int Vat_type
        {
            get
            {
                return m_vat_type;
            }

            set
            {
                m_vat_type = value;
            }
        }


        //NEW VARIABLE ADDED FOR PAYMENT MODES-20170101
        public string Payment_Types
        {
            get
            {
                return m_payment_types;
            }

            set
            {
                m_payment_types = value;
            }
        }

        /// <summary>
        /// Read-only. Returns the Text of the first rectangle's ValueRect, or an empty string when
        /// the list is null or empty or that ValueRect is null; any rectangles after the first are
        /// ignored.
        /// </summary>
        public string Token_Value
        {
            get
            {
                if ((RectItemList != null) && (RectItemList.Count > 0))
                {
                    if (RectItemList[0].ValueRect != null)
                    {
                        return RectItemList[0].ValueRect.Text;
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else { return String.Empty; }

            }
        }

      

        /// <summary>
        /// Builds the label from the rule's enum name by removing the RULE_ prefix and turning
        /// underscores into spaces. For example, RULE_ITEM_DISCOUNT becomes "ITEM DISCOUNT" and
        /// RULE_EMPTY becomes "EMPTY".
        /// </summary>
        public string GuiRuleType
        {
            get
            {
                return ConvertToGuiRulesType(m_type, Vat_type).ToString().Replace("RULE_", String.Empty).Replace('_', ' ');
            }
        }

        //This function contains the common part for constructions
        private void init()
        {
            SetDefaultValues();

            //Common initializations
            m_type = ModelTagType.INVOICE_TYPE_NONE;
            m_vat_type = 0;
        }

        //This function contains the common part for copying and equality
        private bool core_eq(InvoiceTagTableEntry cls_obj)
        {
            
                // Shared by both Equals overloads. Compares Type and the VAT slot here and passes
                // the rest to SearchItem.Equals, which compares search type, text and the
                // rectangles in order.
                return
                (Type == cls_obj.Type && Vat_type == cls_obj.Vat_type && (base.Equals(cls_obj)));
            
        }

        override public bool Equals(object obj)
        {
            if (obj == null) return false;

            InvoiceTagTableEntry cls_obj = obj as InvoiceTagTableEntry;
            if (cls_obj == null) return false;

            return core_eq(cls_obj);
        }

        override public int GetHashCode()
        {
            // Mixes only values that Equals also compares, so equal entries get equal hashes.
            // Because XOR ignores order, Type 2 with VAT 3 and Type 3 with VAT 2 give the same
            // hash when the base hashes match, which is allowed.
            return (int)m_type ^ m_vat_type ^ base.GetHashCode();
        }

        public bool Equals(InvoiceTagTableEntry cls_obj)
        {
            if (cls_obj == null) return false;
            return core_eq(cls_obj);
        }

        /// <summary>
        /// Checks the fixed tag kinds one at a time and returns the matching rule whatever the vat
        /// argument is. Only tags that fall through every check reach the VAT test. There, the tax
        /// net and tax value tags are turned into a rule by arithmetic on the VAT slot instead of
        /// by a lookup.
        /// </summary>
        public static GuiRulesType ConvertToGuiRulesType(ModelTagType tag_type, int vat)
        {
            if (tag_type == ModelTagType.ITEM_DISCOUNT) return GuiRulesType.RULE_ITEM_DISCOUNT;
            if (tag_type == ModelTagType.REFERENCE_INVOICE) return GuiRulesType.RULE_REFERENCE_INVOICE;
            if (tag_type == ModelTagType.EXPORT_IDENTIFIER) return GuiRulesType.RULE_EXPORT_IDENTIFIER;

            if (tag_type == ModelTagType.WAY_INVOICE_NUM) return GuiRulesType.RULE_WAY_INVOICE_NUM;
            if (tag_type == ModelTagType.DIPLOMAT_IDENTIFIER) return GuiRulesType.RULE_DIPLOMAT_IDENTIFIER;
            if (tag_type == ModelTagType.HUMANITARIAN_PROJECT) return GuiRulesType.RULE_HUMANITARIAN_PROJECT;
            if (tag_type == ModelTagType.MDA_WITH_HELD) return GuiRulesType.RULE_MDA_WITH_HELD;
            if (tag_type == ModelTagType.REFERENCE_ID) return GuiRulesType.RULE_REFERENCE_ID;

            if (tag_type == ModelTagType.CASHIER) return GuiRulesType.RULE_CASHIER;
            if (tag_type == ModelTagType.TENDERED_AMOUNT) return GuiRulesType.RULE_TENDERED_AMOUNT;
            if (tag_type == ModelTagType.CHANGE_AMOUNT) return GuiRulesType.RULE_CHANGE_AMOUNT;
            if (tag_type == ModelTagType.ITEM_EAN) return GuiRulesType.RULE_ITEM_EAN;
            if (tag_type == ModelTagType.ITEM_PRICE) return GuiRulesType.RULE_ITEM_PRICE;
            if (tag_type == ModelTagType.CUSTOMER_COUNTRY) return GuiRulesType.RULE_CUSTOMER_COUNTRY;
            if (tag_type == ModelTagType.CUSTOMER_REGION) return GuiRulesType.RULE_CUSTOMER_REGION;
            if (tag_type == ModelTagType.CUSTOMER_CITY) return GuiRulesType.RULE_CUSTOMER_CITY;
            if (tag_type == ModelTagType.CUSTOMER_ADDRESS) return GuiRulesType.RULE_CUSTOMER_ADDRESS;
            if (tag_type == ModelTagType.CUSTOMER_TYPE) return GuiRulesType.RULE_CUSTOMER_TYPE;
            if (tag_type == ModelTagType.CUSTOMER_BUILDING_NUMBER) return GuiRulesType.RULE_CUSTOMER_BUILDING_NUMBER;
            if (tag_type == ModelTagType.CUSTOMER_POSTAL_ZONE) return GuiRulesType.RULE_CUSTOMER_POSTAL_ZONE;
            if (tag_type == ModelTagType.TAX_FREE_REASON_CODE) return GuiRulesType.RULE_TAXFREE_REASON_CODE;
            if (tag_type == ModelTagType.ZERO_RATED_REASON_CODE) return GuiRulesType.RULE_ZERORATED_REASON_CODE;
            if (tag_type == ModelTagType.NO_SUBJECT_TO_VAT_REASON_CODE) return GuiRulesType.RULE_NOSUBJECTTOVAT_REASON_CODE;
            if (tag_type == ModelTagType.CREDIT_NOTE_INSTRUCTION_NOTE) return GuiRulesType.RULE_CREDIT_NOTE_INSTRUCTION_NOTE;
            if (tag_type == ModelTagType.CUSTOMER_PLOT_IDENTIFICATION) return GuiRulesType.RULE_CUSTOMER_PLOT_IDETIFICATION;
            if (tag_type == ModelTagType.ITEM_GRID_END_POINT) return GuiRulesType.RULE_ITEM_GRID_END_POINT;
            if (tag_type == ModelTagType.VIRTUAL_LINE_ITEM1) return GuiRulesType.RULE_VIRTUAL_LINE_ITEM1;

            if (tag_type == ModelTagType.SUMMARY_ITEM) return GuiRulesType.RULE_SUMMARY_ITEM;
            if (tag_type == ModelTagType.CUSTOMER_VAT_NUMBER) return GuiRulesType.RULE_CUSTOMER_VAT_NUMBER;
            if (tag_type == ModelTagType.CUSTOMER_BUSINESS_DESC) return GuiRulesType.RULE_CUSTOMER_BUSINESS_DESC;
            if (tag_type == ModelTagType.CUSTOMER_EMAIL) return GuiRulesType.RULE_CUSTOMER_EMAIL;
            if (tag_type == ModelTagType.CUSTOMER_TELEPHONE) return GuiRulesType.RULE_CUSTOMER_TEL;
            if (tag_type == ModelTagType.TRANSACTION_TYPE) return GuiRulesType.RULE_TRANSACTION_TYPE;
            if (tag_type == ModelTagType.ITEM_FEE) return GuiRulesType.RULE_ITEM_FEE;
            if (tag_type == ModelTagType.ITEM_FEE_PERCENT) return GuiRulesType.RULE_ITEM_FEE_PERCENT;
            if (tag_type == ModelTagType.ITEM_DISCOUNT_PERCENT) return GuiRulesType.RULE_ITEM_DISCOUNT_PERCENT;
            if (tag_type == ModelTagType.SUBTOTAL_FEE) return GuiRulesType.RULE_SUBTOTAL_FEE;
            if (tag_type == ModelTagType.CUSTOMER_STATE) return GuiRulesType.RULE_CUSTOMER_STATE;
            if (tag_type == ModelTagType.CUSTOMER_GOVT_CODE) return GuiRulesType.RULE_CUSTOMER_GOVT_CODE;


            if (tag_type == ModelTagType.INVOICE_TGROSS) return GuiRulesType.RULE_TOTAL_GROSS;
            if (tag_type == ModelTagType.INVOICE_TAX_GROSS) return GuiRulesType.RULE_TOTAL_TAX;
            if (tag_type == ModelTagType.INVOICE_TAX_FREE) return GuiRulesType.RULE_TAXFREE_NET;
            if (tag_type == ModelTagType.INVOICE_CUSTOMER_TIN) return GuiRulesType.RULE_CUSTOMER_TIN;
            if (tag_type == ModelTagType.INVOICE_PAYMENT_MODE) return GuiRulesType.RULE_PAYMENT_MODE;
            if (tag_type == ModelTagType.INVOICE_SUBTOTAL_DISCOUNT) return GuiRulesType.RULE_SUBTOTAL_DISCOUNT;

            if (tag_type == ModelTagType.INVOICE_NAME_IDENTIFIER_1) return GuiRulesType.RULE_NAME_IDENTIFIER_1;
            if (tag_type == ModelTagType.INVOICE_NAME_IDENTIFIER_2) return GuiRulesType.RULE_NAME_IDENTIFIER_2;

            if (tag_type == ModelTagType.INVOICE_NO) return GuiRulesType.RULE_INVOICE_NO;
            if (tag_type == ModelTagType.VENDOR_TIN) return GuiRulesType.RULE_VENDOR_TIN;

            if (tag_type == ModelTagType.INVOICE_SEPARATOR) return GuiRulesType.RULE_INVOICE_SEPARATOR;

            if (tag_type == ModelTagType.TAXABLE_VALUE) return GuiRulesType.RULE_TAXABLE_VALUE;

            if (tag_type == ModelTagType.CD_NOTE_NUMBER) return GuiRulesType.RULE_CD_NOTE_NUMBER;
            if (tag_type == ModelTagType.CD_NOTE_DATE) return GuiRulesType.RULE_CD_NOTE_DATE;
            if (tag_type == ModelTagType.CD_INVOICE_NUMBER) return GuiRulesType.RULE_CD_INVOICE_NUMBER;
            if (tag_type == ModelTagType.CD_INVOICE_DATE) return GuiRulesType.RULE_CD_INVOICE_DATE;
            if (tag_type == ModelTagType.CD_DIFFERENTIAL_VALUE) return GuiRulesType.RULE_CD_DIFFERENTIAL_VALUE;

            if (tag_type == ModelTagType.PAYEE_NAME) return GuiRulesType.RULE_PAYEE_NAME;
            if (tag_type == ModelTagType.PAYEE_ID) return GuiRulesType.RULE_PAYEE_ID;
            if (tag_type == ModelTagType.PAYEE_ID_TYPE) return GuiRulesType.RULE_PAYEE_ID_TYPE;

            if (tag_type == ModelTagType.CUSTOMER_NAME) return GuiRulesType.RULE_CUSTOMER_NAME;
            if (tag_type == ModelTagType.CUSTOMER_ID) return GuiRulesType.RULE_CUSTOMER_ID;
            if (tag_type == ModelTagType.CUSTOMER_ID_TYPE) return GuiRulesType.RULE_CUSTOMER_ID_TYPE;

            if (tag_type == ModelTagType.SUBTOTAL) return GuiRulesType.RULE_SUBTOTAL;

            if (tag_type == ModelTagType.CURRENCY) return GuiRulesType.RULE_CURRENCY;
            if (tag_type == ModelTagType.RULE_CURRENCY_EXCHANGE_RATE) return GuiRulesType.RULE_CURRENCY_EXCHANGE_RATE;
            if (tag_type == ModelTagType.PAYMENT_FIELD) return GuiRulesType.RULE_PAYMENT_FIELD;

            if (tag_type == ModelTagType.ITEM_AMT) return GuiRulesType.RULE_ITEM_AMT;
            if (tag_type == ModelTagType.ITEM_CODE) return GuiRulesType.RULE_ITEM_CODE;
            if (tag_type == ModelTagType.ITEM_DESC) return GuiRulesType.RULE_ITEM_DESC;
            if (tag_type == ModelTagType.ITEM_QTY) return GuiRulesType.RULE_ITEM_QTY;
            if (tag_type == ModelTagType.ITEM_TAX) return GuiRulesType.RULE_ITEM_TAX;

            if (tag_type == ModelTagType.INVOICE_DATE) return GuiRulesType.RULE_INVOICE_DATE;
            if (tag_type == ModelTagType.INVOICE_TIME) return GuiRulesType.RULE_INVOICE_TIME;

            if (tag_type == ModelTagType.SERVICE_TYPE) return GuiRulesType.RULE_SERVICE_TYPE;
            if (tag_type == ModelTagType.SERVICE_VALID_FROM) return GuiRulesType.RULE_SERVICE_VALID_FROM;
            if (tag_type == ModelTagType.SERVICE_VALID_TO) return GuiRulesType.RULE_SERVICE_VALID_TO;
            if (tag_type == ModelTagType.ITEM_UOM) return GuiRulesType.RULE_ITEM_UOM;

            // Slots outside 1 to 8 give RULE_EMPTY, so a tax net tag with vat 0 or vat 9 maps to
            // no rule.
            if (vat < 1 || vat > 8) return GuiRulesType.RULE_EMPTY;

            // Tax value takes the odd number just after the net one: vat 3 gives GuiRulesType
            // value 7, and vat 1 gives 3. The result rests on the underlying numbers of
            // GuiRulesType, so renumbering that enum changes what is returned.
            if (tag_type == ModelTagType.INVOICE_TAX_VALUE)
                return (GuiRulesType)(vat * 2 + 1);

            // Tax net takes twice the slot: vat 3 gives value 6, and vat 8 gives 16.
            if (tag_type == ModelTagType.INVOICE_TAX_NET)
                return (GuiRulesType)(vat * 2);

            // Any other tag, including INVOICE_TYPE_NONE, has no rule.
            return GuiRulesType.RULE_EMPTY;
        }

        /// <summary>
        /// Returns 1 for a null argument, so a null sorts before this entry. The same Type gives 0
        /// at once; otherwise both types are ranked by CompareValue. Two different types that both
        /// rank 99 also compare as 0, and since List.Sort is not stable it may reorder them.
        /// </summary>
        public int CompareTo(InvoiceTagTableEntry other)
        {
            if (other == null)
                return 1;

            if (other.Type == Type)
                return 0;

            int x = CompareValue(Type);
            int y = CompareValue(other.Type);

            if (x == y)
                return 0;
            else if (x < y)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// Ranks INVOICE_NO as 1, INVOICE_NAME_IDENTIFIER_1 as 2, INVOICE_NAME_IDENTIFIER_2 as 3
        /// and every other tag as 99. For example, INVOICE_NO compared with ITEM_DESC gives 1 &lt;
        /// 99, so CompareTo returns -1.
        /// </summary>
        private int CompareValue(ModelTagType eType)
        {
            int iValue;
            switch (eType)
            {
                case ModelTagType.INVOICE_NO:
                    iValue = 1;
                    break;
                case ModelTagType.INVOICE_NAME_IDENTIFIER_1:
                    iValue = 2;
                    break;
                case ModelTagType.INVOICE_NAME_IDENTIFIER_2:
                    iValue = 3;
                    break;
                default:
                    iValue = 99;
                    break;
            }
            return iValue;
        }

    }

}
