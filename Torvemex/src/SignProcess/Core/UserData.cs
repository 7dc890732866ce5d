/*
 * Records a party's identity for a receipt: name, two separate identifiers, tax number, VAT number
 * and trading name, all as strings that start null.
 */
namespace Torvemex.SignProcess.Core
{
    public class UserData
    {
        private string _Name;
        private string _ID;
        private string _IDNumber;
        private string _TIN;
        private string _VatNumber;
        private string _TradeName;

        public UserData() { }

        public string Name 
        {
            get {return _Name;}
            set {_Name = value;}
        }
        
        /// <summary>
        /// ID and IDNumber are distinct fields; nothing here copies one into the other or compares
        /// them, and none of the values is validated.
        /// </summary>
        public string ID 
        {
            get { return _ID; }
            set { _ID = value; }
        }
        
        public string IDNumber 
        {
            get { return _IDNumber; }
            set { _IDNumber = value; }
        }
        public string TIN 
        {
            get { return _TIN; }
            set { _TIN = value; }
        }
        
        public string VatNumber 
        {
            get { return _VatNumber; }
            set { _VatNumber = value; }
        }
        public string TradeName 
        {
            get { return _TradeName; }
            set { _TradeName = value; }
        }
    }
}
