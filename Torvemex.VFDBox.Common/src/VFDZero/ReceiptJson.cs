/*
 * Gathers one receipt for signing: header data such as number, type, date, time and zNum, the
 * money totals, the cashier, vendor and customer, the line items and the tax breakdown. It only
 * stores what callers assign; totals are not summed from items and tax is not checked against
 * them.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class ReceiptJson
    {
        public ReceiptJson() { }
       
        string _receiptNo;
        public string receiptNo
        {
            get { return _receiptNo; }
            set { _receiptNo = value; }
        }
       
        int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Date and time are separate strings, so their format is up to the caller.
        /// </summary>
        string _date;
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }


        string _time;
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        
        int _zNum;
        public int zNum
        {
            get { return _zNum; }
            set { _zNum = value; }
        }


        /// <summary>
        /// subtotal, discount and total are independent; with subtotal 100 and discount 10, total
        /// stays 0 until set to 90.
        /// </summary>
        decimal _subtotal;
        public decimal subtotal
        {
            get { return _subtotal; }
            set { _subtotal = value; }
        }

        decimal _discount;
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
       
        decimal _total;
        public decimal total
        {
            get { return _total; }
            set { _total = value; }
        }

        decimal _tenderedAmount;
        public decimal tenderedAmount
        {
            get { return _tenderedAmount; }
            set { _tenderedAmount = value; }
        }

        /// <summary>
        /// Not computed from tenderedAmount and total: tendered 100 against total 80 leaves change
        /// at 0 unless the caller sets 20.
        /// </summary>
        decimal _changeAmount;
        public decimal changeAmount
        {
            get { return _changeAmount; }
            set { _changeAmount = value; }
        }

        string _cashier;
        public string cashier
        {
            get { return _cashier; }
            set { _cashier = value; }
        }

        vendor _vendor;
        public vendor vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        string _serverId;
        public string Serverid
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        customer _customer;
        public customer customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        /// <summary>
        /// vendor, customer, items and tax start null. items is null rather than an empty array
        /// when unset, so readers check before iterating.
        /// </summary>
        item[] _items;
        public item[] items
        {
            get { return _items; }
            set { _items = value; }
        }

        tax _tax;
        public tax tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
    }
}
