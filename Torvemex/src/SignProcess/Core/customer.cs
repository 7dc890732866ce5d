/*
 * Extends UserData with a customer's postal address, contact details, business description, and
 * regional and government codes, each a plain string property. There is no validation or
 * formatting, so any field a receipt did not supply stays null.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    /// <summary>
    /// Only the customer side of CapturedData uses this subclass; CapturedData.Payee keeps the base
    /// UserData.
    /// </summary>
    public class customer : UserData
    {
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string city;

        public string City
        {
            get { return city; }
            set { city = value; }
        }
        /// <summary>
        /// Country and the other address parts are free text, and nothing here checks them against
        /// StateCode or GovtCode.
        /// </summary>
        private string coutry;

        public string Country
        {
            get { return coutry; }
            set { coutry = value; }
        }
        private string region;

        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        /// <summary>
        /// Type is a free-form string rather than an enum, so any value the caller sets is
        /// accepted.
        /// </summary>
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string buildingNum;

        public string BuildingNumber
        {
            get { return buildingNum; }
            set { buildingNum = value; }
        }
        private string plotId;

        public string PlotIdentifiction
        {
            get { return plotId; }
            set { plotId = value; }
        }
        private string postalZone;

        public string PostalZone
        {
            get { return postalZone; }
            set { postalZone = value; }
        }
        /// <summary>
        /// PhoneNo and Email are not checked for format.
        /// </summary>
        private string phoneNo;

        public string PhoneNo
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }
        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string businessDesc;

        public string BusinessDesription
        {
            get { return businessDesc; }
            set { businessDesc = value; }
        }
        private string stateCode;
        public string StateCode
        {
            get { return stateCode; }
            set { stateCode = value; }
        }
              
        private string govtCode;
        public string GovtCode
        {
            get { return govtCode; }
            set { govtCode = value; }
        }
    }
}
