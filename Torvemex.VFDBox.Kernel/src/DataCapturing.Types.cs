/*
 * Holds plain data objects for invoice data read from a PDF page: grid match candidates, layout
 * patterns, tag definitions, invoice lines in two shapes, per-tax totals and discount token lists.
 * Every class stores private fields behind get/set properties with no validation, conversion or
 * side effects, so a value comes back exactly as it was set. No methods exist, so there is no
 * required call order. The only state is per instance. List and string members stay null and
 * numeric or bool members stay at their defaults until someone assigns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using BitMiracle.Docotic.Pdf;

namespace Torvemex.VFDBox.Kernel
{
    #region < DataCapturing Class >

    /// <summary>
    /// This class forms the structural design pattern of the captured data from the source. 
    /// </summary> 
    public partial class DataCapturing
    {

    }

    #endregion

    #region < GridCandidates >

    /// <summary>
    /// Pairs a list of strings with a match count. Nothing ties TotalMatch to SameXTwcRect.Count,
    /// so whoever changes one must keep the other in step.
    /// </summary>
    public class GridCandidates
    {
        /// <summary>
        /// Starts null rather than empty, so readers must check for null before enumerating or
        /// adding.
        /// </summary>
        private List<string> _sameXTwcRect;
        /// <summary>
        /// Defaults to 0 for a new instance, which cannot be told apart from a real count of zero.
        /// </summary>
        private int _totalMatches;


        public List<string> SameXTwcRect
        {
            get { return _sameXTwcRect; }
            set { _sameXTwcRect = value; }
        }
        public int TotalMatch
        {
            get { return _totalMatches; }
            set { _totalMatches = value; }
        }
    }

    #endregion

    #region < GridPattern >

    /// <summary>
    /// Groups a list of TokenProperties with a description type, the item's text and a discount
    /// flag. The setters copy only references, so the list stays shared with whoever assigned it,
    /// and later changes to it show through here.
    /// </summary>
    public class GridPattern
    {
        private List<TokenProperties> _tokenList;
        private DESCRIPTION_EXTENTION_TYPE _descriptionType;
        private string _itemText;
        /// <summary>
        /// Defaults to false, so a pattern counts as having no discount until code sets this flag.
        /// </summary>
        private bool _isDiscountDetected;


        public List<TokenProperties> TokenList
        {
            get { return _tokenList; }
            set { _tokenList = value; }
        }
        public DESCRIPTION_EXTENTION_TYPE DescriptionType
        {
            get { return _descriptionType; }
            set { _descriptionType = value; }
        }
        public string ItemText
        {
            get { return _itemText; }
            set { _itemText = value; }
        }
        public bool IsDiscountDetected
        {
            get { return _isDiscountDetected;  }
            set { _isDiscountDetected = value; }
        }
    }

    #endregion

    #region < InvoiceTag >

    /// <summary>
    /// Bundles the five settings that define one invoice tag. Each property is a straight
    /// pass-through to its field, so the tag is only as complete as the assignments made to it.
    /// </summary>
    public class InvoiceTag 
    {
        private TagType _tagType;
        private SearchType _searchType;
        private TokenTEXT _tokenText;
        private TokenVALUE _tokenValue;
        private TextAlign _textAlignment;

        public TagType TagType
        {
            get { return _tagType; }
            set { _tagType = value; }
        }
        public SearchType SearchType
        {
            get { return _searchType; }
            set { _searchType = value; }
        }
        public TokenTEXT TokenText
        {
            get { return _tokenText; }
            set { _tokenText = value; }
        }
        public TokenVALUE TokenValue
        {
            get { return _tokenValue; }
            set { _tokenValue = value; }
        }
        public TextAlign TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; }
        }
    }

    #endregion

    #region < ITEM >

    /// <summary>
    /// Keeps an invoice line as raw text, with no parsing or trimming. Any arithmetic needs a parse
    /// by the caller, and that parse may fail on empty, null or badly formatted text. C# is
    /// case-sensitive, so this type is separate from Item below, and the two share no property
    /// names.
    /// </summary>
    public class ITEM
    {
        private string _code;
        private string _name;
        /// <summary>
        /// Kept apart from quantityunit, so a value such as "2" and a unit text can be set and read
        /// on their own.
        /// </summary>
        private string _quantity;
        private string _quantityunit;
        private string _price;
        private string _description;
        private string _finalamount;
        /// <summary>
        /// Kept as text like the other amounts here, so a missing discount is null, not zero.
        /// </summary>
        private string _itemdiscount;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        public string quantityunit
        {
            get { return _quantityunit; }
            set { _quantityunit = value; }
        }
        public string price
        {
            get { return _price; }
            set { _price = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string finalamount
        {
            get { return _finalamount; }
            set { _finalamount = value; }
        }
        public string itemdiscount
        {
            get { return _itemdiscount; }
            set { _itemdiscount = value; }
        }
    }

    #endregion

    #region < Item >

    /// <summary>
    /// Holds a fuller invoice line with tax, HSN, EAN and packaging values, all as strings except
    /// IsService. Unset members read as null, so callers that format or parse them must handle
    /// null.
    /// </summary>
    public class Item
    {
        private string _itemCode;
        private string _itemDesc;
        private string _itemTaxType;
        private string _itemTaxName;
        private string _itemTaxRate;
        private string _itemQuantity;
        private string _amount;
        /// <summary>
        /// PerItemDiscount, strItmDisc and DiscountType are independent strings. Nothing here keeps
        /// them consistent, so whoever sets one must set the related ones too.
        /// </summary>
        private string _perItemDiscount;
        private string _strItmDisc;
        private string _discountType;
        private string _itemUnitOfMeasurement;
        private string _HSN;
        private string _HSNId;
        private string _HSNDescription;
        private string _EAN;
        private string _itemPrice;
        private string _itemTaxId;
        private string _packagingUnit;
        private string _package;
        private string _supplyAmount;
        /// <summary>
        /// The only non-string member. It defaults to false, so a line counts as not a service
        /// unless this is set.
        /// </summary>
        private bool _isService;

        public string ItemCode
        {
            get { return _itemCode; }
            set { _itemCode = value; }
        }
        public string ItemDesc
        {
            get { return _itemDesc; }
            set { _itemDesc = value; }
        }
        public string ItemTaxType
        {
            get { return _itemTaxType; }
            set { _itemTaxType = value; }
        }
        public string ItemTaxName
        {
            get { return _itemTaxName; }
            set { _itemTaxName = value; }
        }
        public string ItemTaxRate
        {
            get { return _itemTaxRate; }
            set { _itemTaxRate = value; }
        }
        public string ItemQuantity
        {
            get { return _itemQuantity; }
            set { _itemQuantity = value; }
        }
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public string PerItemDiscount
        {
            get { return _perItemDiscount; }
            set { _perItemDiscount = value; }
        }
        public string strItmDisc
        {
            get { return _strItmDisc; }
            set { _strItmDisc = value; }
        }
        public string DiscountType
        {
            get { return _discountType; }
            set { _discountType = value; }
        }
        public string ItemUnitOfMeasurement
        {
            get { return _itemUnitOfMeasurement; }
            set { _itemUnitOfMeasurement = value; }
        }
        public string HSN
        {
            get { return _HSN; }
            set { _HSN = value; }
        }
        public string HSNId
        {
            get { return _HSNId; }
            set { _HSNId = value; }
        }
        public string HSNDescription
        {
            get { return _HSNDescription; }
            set { _HSNDescription = value; }
        }
        public string EAN
        {
            get { return _EAN; }
            set { _EAN = value; }
        }
        public string ItemPrice
        {
            get { return _itemPrice; }
            set { _itemPrice = value; }
        }
        public string ItemTaxId
        {
            get { return _itemTaxId; }
            set { _itemTaxId = value; }
        }
        public string PackagingUnit
        {
            get { return _packagingUnit; }
            set { _packagingUnit = value; }
        }
        public string Package
        {
            get { return _package; }
            set { _package = value; }
        }
        public string SupplyAmount
        {
            get { return _supplyAmount; }
            set { _supplyAmount = value; }
        }
        public bool IsService
        {
            get { return _isService; }
            set { _isService = value; }
        }
    }

    #endregion

    #region < InvoiceTaxDetails >

    /// <summary>
    /// Holds one tax entry's calculated and captured amounts side by side as decimal. Decimal keeps
    /// base-10 values exact, so a sum such as 0.1 + 0.2 equals 0.3 exactly when two totals are
    /// compared, unlike double. Unassigned amounts read as 0m, which looks the same as a real zero.
    /// </summary>
    public class InvoiceTaxDetails
    {
        private decimal _taxNetCalculated;
        private decimal _taxNetCalculatedWR;
        private decimal _taxValueCalculated;
        private decimal _taxNetCaptured;
        private decimal _taxValueCaptured;
        private decimal _taxPercentage;
        /// <summary>
        /// Name, id and type stay strings and default to null, unlike the decimal amounts above,
        /// which default to 0m.
        /// </summary>
        private string  _taxName;
        private string  _taxId;
        private string _taxType;

        public decimal TaxNetCalculated
        {
            get { return _taxNetCalculated; }
            set { _taxNetCalculated = value; }
        }
        public decimal TaxNetCalculatedWR
        {
            get { return _taxNetCalculatedWR; }
            set { _taxNetCalculatedWR = value; }
        }
        public decimal TaxValueCalculated
        {
            get { return _taxValueCalculated; }
            set { _taxValueCalculated = value; }
        }
        public decimal TaxNetCaptured
        {
            get { return _taxNetCaptured; }
            set { _taxNetCaptured = value; }
        }
        public decimal TaxValueCaptured
        {
            get { return _taxValueCaptured; }
            set { _taxValueCaptured = value; }
        }
        public decimal TaxPercentage
        {
            get { return _taxPercentage; }
            set { _taxPercentage = value; }
        }
        public string TaxName
        {
            get { return _taxName; }
            set { _taxName = value; }
        }
        public string TaxId
        {
            get { return _taxId; }
            set { _taxId = value; }
        }
        public string TaxType
        {
            get { return _taxType; }
            set { _taxType = value; }
        }
    }

    #endregion

    #region < DiscountTokenValues >

    /// <summary>
    /// Adds one 16-bit discount value to what TokenValues carries. The backing field is named
    /// _discount although the property is DiscountType. Int16 allows -32768 to 32767 and defaults
    /// to 0.
    /// </summary>
    public class DiscountTokenValues : TokenValues
    {
        private Int16 _discount;

        public Int16 DiscountType
        {
            get { return _discount; }
            set { _discount = value; }
        }
    }

    #endregion

    #region < ItemDiscountList >

    /// <summary>
    /// Adds a list of DiscountTokenValues to what TokenText carries.
    /// </summary>
    public class ItemDiscountList : TokenText
    {
        /// <summary>
        /// Starts null, and the setter stores the caller's list reference, not a copy.
        /// </summary>
        private List<DiscountTokenValues> _discountTokenvalues;

        public List<DiscountTokenValues> DiscountTokenvalues
        {
            get { return _discountTokenvalues; }
            set { _discountTokenvalues = value; }
        }
    }

    #endregion
}
