/*
 * Describes one item with branch, codes, name, origin, units, tax details, unit price and three
 * int values. Every property wraps one private field with no checks; nothing is computed, and no
 * property changes another. The tax fields TaxType, TaxPercentage and TaxName are stored apart, so
 * the class does not keep them in agreement.
 */
using System;


namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// This Class is used to map KRA Item and Local Item
    /// And also to store Items that are associated with KRA.
    /// </summary>
    public class KRAItem
    {
        /// <summary>
        /// Leaves every field at its default: 0 for numbers and null for strings.
        /// </summary>
        public KRAItem() { }

        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _branchId;
        public string BranchId
        {
            get { return _branchId; }
            set { _branchId = value; }
        }
        /// <summary>
        /// Code, ClassCode and TypeCode are independent strings; none is checked against the
        /// others.
        /// </summary>
        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _classCode;
        public string ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }
        private string _typeCode;
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _originPlace;
        public string OriginPlace
        {
            get { return _originPlace; }
            set { _originPlace = value; }
        }
        private string _packagingUnit;
        public string PackagingUnit
        {
            get { return _packagingUnit; }
            set { _packagingUnit = value; }
        }
        private string _quantityUnit;
        public string QuantityUnit
        {
            get { return _quantityUnit; }
            set { _quantityUnit = value; }
        }
        private string _taxType;
        public string TaxType
        {
            get { return _taxType; }
            set { _taxType = value; }
        }
        /// <summary>
        /// Decimal, so percentages such as 16.5 are held exactly; no range is enforced, and callers
        /// must agree on whether 16 or 0.16 is stored.
        /// </summary>
        private decimal _taxPercentage;
        public decimal TaxPercentage
        {
            get { return _taxPercentage; }
            set { _taxPercentage = value; }
        }
        private string _taxName;
        public string TaxName
        {
            get { return _taxName; }
            set { _taxName = value; }
        }
        /// <summary>
        /// Decimal with no sign check, so negative or zero prices are accepted.
        /// </summary>
        private decimal _unitPrice;
        public decimal UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        /// <summary>
        /// InsuranceApplicable, Use and KraModified are ints rather than bools and accept any
        /// integer, not just 0 and 1.
        /// </summary>
        private int _insuranceApplicable;
        public int InsuranceApplicable
        {
            get { return _insuranceApplicable; }
            set { _insuranceApplicable = value; }
        }
        private int _use;
        public int Use
        {
            get { return _use; }
            set { _use = value; }
        }
        private int _kraModified;
        public int KraModified
        {
            get { return _kraModified; }
            set { _kraModified = value; }
        }

    }
}
