/*
 * Data shapes for the party sections of the sign request body. With default Newtonsoft.Json
 * settings, the lower-case, underscore-separated property names are written as the JSON keys. Each
 * property only wraps a private field with no checks, so null and empty values pass through as
 * given.
 */
namespace VFDAPIFIRSSignProcess
{
    /// <summary>
    /// Customer party block. PrepareRequestParameters fills it from the captured customer,
    /// including the TIN, whose presence decides whether GetSignature sends the full invoice at
    /// all.
    /// </summary>
    public class AccountingCustomerParty
    {
        string _party_name;

        public string party_name
        {
            get { return _party_name; }
            set { _party_name = value; }
        }
        string _tin;

        public string tin
        {
            get { return _tin; }
            set { _tin = value; }
        }
        string _email;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        string _telephone;

        public string telephone
        {
            get { return _telephone; }
            set { _telephone = value; }
        }
        string _business_description;

        public string business_description
        {
            get { return _business_description; }
            set { _business_description = value; }
        }
        string _postal_zone;

        public string postal_zone
        {
            get { return _postal_zone; }
            set { _postal_zone = value; }
        }
        string _country;

        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        string _govt_code;

        public string govt_code
        {
            get { return _govt_code; }
            set { _govt_code = value; }
        }
        string _state_code;

        public string state_code
        {
            get { return _state_code; }
            set { _state_code = value; }
        }
    }
    /// <summary>
    /// Supplier party block, with the same basic contact fields plus street and city, but without
    /// state or government codes.
    /// </summary>
    public class AccountingSupplierParty
    {
        string _party_name;

        public string party_name
        {
            get { return _party_name; }
            set { _party_name = value; }
        }
        string _tin;

        public string tin
        {
            get { return _tin; }
            set { _tin = value; }
        }
        string _email;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        string _telephone;

        public string telephone
        {
            get { return _telephone; }
            set { _telephone = value; }
        }
        string _business_description;

        public string business_description
        {
            get { return _business_description; }
            set { _business_description = value; }
        }
        string _street;

        public string street
        {
            get { return _street; }
            set { _street = value; }
        }
        string _city_name;

        public string city_name
        {
            get { return _city_name; }
            set { _city_name = value; }
        }
        string _postal_zone;

        public string postal_zone
        {
            get { return _postal_zone; }
            set { _postal_zone = value; }
        }
        string _country;

        public string country
        {
            get { return _country; }
            set { _country = value; }
        }
    }
}
