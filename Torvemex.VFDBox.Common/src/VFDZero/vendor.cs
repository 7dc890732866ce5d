/*
 * Describes a party on a receipt by name, one tax id, a single address line, city, country, region
 * and type, all free-form strings with no checks. customer inherits every member unchanged, so a
 * change here changes both the vendor and the customer shapes of ReceiptJson.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class vendor
    {
        public vendor() { }
        string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        string _taxId1;
        public string taxId1
        {
            get { return _taxId1; }
            set { _taxId1 = value; }
        }

        string _address1;
        public string address1
        {
            get { return _address1; }
            set { _address1 = value; }
        }

        string _city;
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        string _country;
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        string _region;
        public string region
        {
            get { return _region; }
            set { _region = value; }
        }

        /// <summary>
        /// A string here, unlike ReceiptJson.type, which is an int.
        /// </summary>
        string _type;
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
