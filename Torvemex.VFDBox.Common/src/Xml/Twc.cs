/*
 * Holds one capture profile as flat properties: int switches for printer routing and feature
 * choices, five tax slots each pairing a selection flag with a percentage, ten sale-type slots
 * pairing an identifier with an HSN string, payment-mode names, page geometry, and the list of
 * TwcRect areas. The constructor runs Init, so every new instance starts from the same defaults
 * before a parser fills it in.
 */
using System.Collections.Generic;
using System.Xml;

namespace Torvemex.VFDBox.Common.Xml {
    /// <summary>
    /// Derives from BaseXmlConf, so instances can be returned from and passed to the XmlBaseParser
    /// read and write methods, which are typed on the base class.
    /// </summary>
    public class Twc : BaseXmlConf {
        public Twc() {
            Init();
		}

		/// <summary>
		/// Both start at 1 from Init; like the other int switches here they hold numeric codes, not
		/// bools.
		/// </summary>
		public int ItemDescriptionExpansionType { get; set; }
		public int ItemGridMultiPageSettings { get; set; }
		#region PrinterSettings
		public int IsPrintStyleClassic { get; set; }
		public int IsDefaultPrinting { get; set; }
		public int IsStandardPrinting { get; set; }
		public int IsSerialPortPrinting { get; set; }
		public string StandardPrinterName { get; set; }
		public _SerialPort SerialPortPrinter { get; set; }
		public int IsLPTPortPrinting { get; set; }
		public string LPTPrinter { get; set; }
		#region Add tax selection desicion
		/// <summary>
		/// Tax slots run 1 to 5 and pair by number, so IsTax2Selected goes with Tax2Percentage;
		/// every percentage starts at 0.00m.
		/// </summary>
		public int IsOtherTaxesOnInvoices { get; set; }
		public int IsTax1Selected { get; set; }
		public int IsTax2Selected { get; set; }
		public int IsTax3Selected { get; set; }
		public int IsTax4Selected { get; set; }
		public int IsTax5Selected { get; set; }
		public decimal Tax1Percentage { get; set; }
		public decimal Tax2Percentage { get; set; }
		public decimal Tax3Percentage { get; set; }
		public decimal Tax4Percentage { get; set; }
		public decimal Tax5Percentage { get; set; }
		#endregion
		#region SaleType Mappings
		/// <summary>
		/// Ten numbered slots, each an identifier string with its HSN string; Init sets neither, so
		/// both stay null until assigned.
		/// </summary>
		public string SaleType1Identifier { get; set; }
		public string SaleType1HSN { get; set; }
		public string SaleType2Identifier { get; set; }
		public string SaleType2HSN { get; set; }
		public string SaleType3Identifier { get; set; }
		public string SaleType3HSN { get; set; }
		public string SaleType4Identifier { get; set; }
		public string SaleType4HSN { get; set; }
		public string SaleType5Identifier { get; set; }
		public string SaleType5HSN { get; set; }
		public string SaleType6Identifier { get; set; }
		public string SaleType6HSN { get; set; }
		public string SaleType7Identifier { get; set; }
		public string SaleType7HSN { get; set; }
		public string SaleType8Identifier { get; set; }
		public string SaleType8HSN { get; set; }
		public string SaleType9Identifier { get; set; }
		public string SaleType9HSN { get; set; }
		public string SaleType10Identifier { get; set; }
		public string SaleType10HSN { get; set; }

		#endregion
		#endregion
		public string Origin { get; set; }

		public string RenderedText { get; set; }
        public int PageType { get; set; }
		public int PageSizeX { get; set; }
        public int PageSizeY { get; set; }
        public OrientationType Orientation { get; set; }
        public int NumPages { get; set; }
        /// <summary>
        /// Init creates this list empty, so callers can add areas without a null check; each entry
        /// carries its own page number.
        /// </summary>
        public List<TwcRect> RectItemList { get; set; }
        public string HumantarianIdentifier { get; set; }
		public string ExportIdentifier { get; set; }
		public string ExportHSN { get; set; }
		public string DiplomatIdentifer { get; set; }
		#region PaymentModeNameList
		/// <summary>
		/// Init sets none of the payment-mode names, so each stays null until loaded or assigned.
		/// </summary>
		public string PMCash { get; set; }
		public string PMCreditCard { get; set; }
		public string PMCheque { get; set; }
		public string PMMobileMoney { get; set; }
		public string PMVouchers { get; set; }
		public string PMLoyaltyPoints { get; set; }
		public string PMPromotions { get; set; }
		public string PMEWallets { get; set; }
		public string PMOthers { get; set; }
		public string PMBankTransfer { get; set; }
		public string PMCreditTransfer { get; set; }
		#endregion

		public int IsGraphicBasedCapturing { get; set; }

        /// <summary>
        /// Only the members set here get non-zero or non-null defaults; any other int starts at 0
        /// and any other string at null.
        /// </summary>
        private void Init() {
            RenderedText = string.Empty;
            Origin = string.Empty;
            PageType = 0;
            PageSizeX = 0;
            PageSizeY = 0;
            NumPages = 0;
            Orientation = OrientationType.VERTICAL;
            RectItemList = new List<TwcRect>();
            IsDefaultPrinting = 1;
            #region PrinterSettings
			// Created here so SerialPortPrinter is not null on a new instance.
			SerialPortPrinter = new _SerialPort();
			IsPrintStyleClassic = 1; //Make classic as default style
			#endregion
			ItemDescriptionExpansionType = 1;
			ItemGridMultiPageSettings = 1;
			Tax1Percentage = Tax2Percentage = Tax3Percentage = Tax4Percentage = Tax5Percentage = 0.00m;
			#region Unkown Jobs
			IsGraphicBasedCapturing = 1; 
			#endregion
		}
    }//End Twc Class
}
