/*
 * Converts a ConfigDrvA settings object to XML elements and back, so the service's settings
 * persist between runs. Reading starts from one root node of the loaded XmlDocument and fills each
 * property through GetTagValue. It then rebuilds up to seven currency entries from seven numbered
 * groups of tags, and a list of DestinationEndPoint entries from a nested container element.
 * Writing emits one outer element with one child element per property, then the same currency
 * groups and the same nested container. Each property uses the same i.ax argument on both sides,
 * so a saved file reads back into the same fields. ReadlFromXml and WriteToXml are the public
 * entry points and delegate to the base class's ReadBaseFromXml and WriteBaseToXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Linq.Expressions;

using Torvemex.VFDBox.Common.Xml;
using i = Torvemex.VFDBox.Common.lib;

namespace Torvemex.VFDBox.Common.Xml
{
    /// <summary>
    /// Pairs a reader override and a writer override over one shared set of keys. A property added
    /// to ConfigDrvA must be added to both methods with the same i.ax argument. Otherwise it is
    /// saved but never loaded, or loaded but never saved.
    /// </summary>
    public class XmlConfigDrvAParser : XmlBaseParser
    {
        public XmlConfigDrvAParser() { }

        /// <summary>
        /// Internal function to read data from xml file 
        /// </summary>
        /// <param name="doc">xml document</param>
        /// <param name="start_tag">start tag to read</param>
        /// <returns>instance of BaseXmlConf base class</returns>
        protected override BaseXmlConf ReadDataFromXml(XmlDocument doc, string start_tag = "")
        {
            // A fresh ConfigDrvA supplies the starting value of every property. Each GetTagValue
            // call below passes the property's current value as its last argument, so that
            // argument carries whatever ConfigDrvA's constructor set.
            ConfigDrvA srv_info = new ConfigDrvA();

            // Only the first node matching this query is used; any further matching nodes in the
            // document are ignored.
            XmlNode node = doc.SelectSingleNode(i.ax(-208721100));
            // When no root node matches, none of the reads run and the caller gets the untouched
            // defaults, including whatever CurrencyList and DestinationFmuList the constructor
            // built.
            if (node != null)
            {
                // sub_node starts as the root itself, so the flat setting elements are looked up
                // directly under the root. It is later reassigned to the endpoint container, so
                // every read of a flat setting must stay above that reassignment.
                XmlNode sub_node = node;
                // Each property is read and assigned back to itself. The type of the last argument
                // decides which GetTagValue overload runs, and therefore the type that comes back.
                srv_info.DefaultPrinter = this.GetTagValue(sub_node, i.ax(-208721114), srv_info.DefaultPrinter);
                srv_info.IsPrinterDMP = this.GetTagValue(sub_node, i.ax(-208720947), srv_info.IsPrinterDMP);
                srv_info.PrintMethod = this.GetTagValue(sub_node, i.ax(-208720898), srv_info.PrintMethod);
                srv_info.PdfInputFolder = this.GetTagValue(sub_node, i.ax(-208720920), srv_info.PdfInputFolder);
                srv_info.PdfOutputFolder = this.GetTagValue(sub_node, i.ax(-208721001), srv_info.PdfOutputFolder);
                // Enum properties travel as their integer value: the enum is cast to int for the
                // call and the int result is cast back. The writer stores the same integer, so
                // renumbering or reordering the members of PrintFileStoreOption or
                // DrvAOperationMode changes what existing files mean. An integer with no matching
                // member still casts without error.
                srv_info.PdfPrintStoreOption = (PrintFileStoreOption)this.GetTagValue(sub_node, i.ax(-208720963), (int)srv_info.PdfPrintStoreOption);
                srv_info.OperationMode = (DrvAOperationMode)this.GetTagValue(sub_node, i.ax(-208720985), (int)srv_info.OperationMode);
                srv_info.Language = this.GetTagValue(sub_node, i.ax(-208721325), srv_info.Language);
                // DaemonTcpPort is numeric, so its current value selects the numeric GetTagValue
                // overload. The writer stores it as ToString() text, which the reader must parse
                // back.
                srv_info.DaemonTcpPort = this.GetTagValue(sub_node, i.ax(-208721344), srv_info.DaemonTcpPort);
                srv_info.PrintLogo = this.GetTagValue(sub_node, i.ax(-208721300), srv_info.PrintLogo);
                srv_info.DecimalSymbol = this.GetTagValue(sub_node, i.ax(-208721380), srv_info.DecimalSymbol);
                srv_info.DigitGroupingSymbol = this.GetTagValue(sub_node, i.ax(-208721400), srv_info.DigitGroupingSymbol);
                srv_info.IsPriceTaxIncluding = this.GetTagValue(sub_node, i.ax(-208721359), srv_info.IsPriceTaxIncluding);
                srv_info.DateFormat = this.GetTagValue(sub_node, i.ax(-208721189), srv_info.DateFormat);
                srv_info.AmountFormat = this.GetTagValue(sub_node, i.ax(-208721206), srv_info.AmountFormat);
                srv_info.IsProxyEnable = this.GetTagValue(sub_node, i.ax(-208721161), srv_info.IsProxyEnable);
                srv_info.ProxyAddress = this.GetTagValue(sub_node, i.ax(-208721181), srv_info.ProxyAddress);
                srv_info.ProxyUserName = this.GetTagValue(sub_node, i.ax(-208721268), srv_info.ProxyUserName);
                srv_info.ProxyPasscode = this.GetTagValue(sub_node, i.ax(-208721224), srv_info.ProxyPasscode);
                srv_info.CharToIgnore = this.GetTagValue(sub_node, i.ax(-208721244), srv_info.CharToIgnore);

                // This COMPort group is separate from the SerialPort and DeviceSerialPort objects
                // further down; each of the three sets has its own keys in the file. Its six
                // values are strings and need no conversion.
                srv_info.COMPort = this.GetTagValue(sub_node, i.ax(-208721583), srv_info.COMPort);
                srv_info.Databit = this.GetTagValue(sub_node, i.ax(-208721593), srv_info.Databit);
                srv_info.Parity = this.GetTagValue(sub_node, i.ax(-208691942), srv_info.Parity);
                srv_info.BaudRate = this.GetTagValue(sub_node, i.ax(-208721547), srv_info.BaudRate);
                srv_info.Stopbit = this.GetTagValue(sub_node, i.ax(-208721558), srv_info.Stopbit);
                srv_info.FlowControl = this.GetTagValue(sub_node, i.ax(-208721640), srv_info.FlowControl);

                srv_info.Header1 = this.GetTagValue(sub_node, i.ax(-208721654), srv_info.Header1);
                srv_info.Header2 = this.GetTagValue(sub_node, i.ax(-208721603), srv_info.Header2);
                srv_info.Header3 = this.GetTagValue(sub_node, i.ax(-208721612), srv_info.Header3);
                srv_info.Header4 = this.GetTagValue(sub_node, i.ax(-208721617), srv_info.Header4);
                srv_info.Header5 = this.GetTagValue(sub_node, i.ax(-208721626), srv_info.Header5);
                srv_info.Header6 = this.GetTagValue(sub_node, i.ax(-208721447), srv_info.Header6);

                srv_info.Serial = this.GetTagValue(sub_node, i.ax(-208721456), srv_info.Serial);

                srv_info.IsForcedToThermal = this.GetTagValue(sub_node, i.ax(-208721465), srv_info.IsForcedToThermal);
                srv_info.IsBackupEnable = this.GetTagValue(sub_node, i.ax(-208721424), srv_info.IsBackupEnable);

                srv_info.IsPortPrinting = this.GetTagValue(sub_node, i.ax(-208721433), srv_info.IsPortPrinting);
                // These lines assign through srv_info.SerialPort, so ConfigDrvA must already hold
                // a non-null SerialPort object. The same holds for DeviceSerialPort below. Each
                // member passes its own current value to pick the matching overload.
                srv_info.SerialPort.Name = this.GetTagValue(sub_node, i.ax(-208721520), srv_info.SerialPort.Name);
                srv_info.SerialPort.BaudRate = this.GetTagValue(sub_node, i.ax(-208721534), srv_info.SerialPort.BaudRate);
                srv_info.SerialPort.DataBits = this.GetTagValue(sub_node, i.ax(-208721492), srv_info.SerialPort.DataBits);
                srv_info.SerialPort.StopBits = this.GetTagValue(sub_node, i.ax(-208721826), srv_info.SerialPort.StopBits);
                srv_info.SerialPort.Parity = this.GetTagValue(sub_node, i.ax(-208721848), srv_info.SerialPort.Parity);

                // DeviceSerialPort mirrors SerialPort member for member, but under its own five
                // keys. Mixing up a key between the two objects would swap settings between them
                // on the next load.
                srv_info.DeviceSerialPort.Name = this.GetTagValue(sub_node, i.ax(-208721800), srv_info.DeviceSerialPort.Name);
                srv_info.DeviceSerialPort.BaudRate = this.GetTagValue(sub_node, i.ax(-208721821), srv_info.DeviceSerialPort.BaudRate);
                srv_info.DeviceSerialPort.DataBits = this.GetTagValue(sub_node, i.ax(-208721910), srv_info.DeviceSerialPort.DataBits);
                srv_info.DeviceSerialPort.StopBits = this.GetTagValue(sub_node, i.ax(-208721875), srv_info.DeviceSerialPort.StopBits);
                srv_info.DeviceSerialPort.Parity = this.GetTagValue(sub_node, i.ax(-208721708), srv_info.DeviceSerialPort.Parity);

                srv_info.IsDeviceConnectedOnSerialPort = this.GetTagValue(sub_node, i.ax(-208721667), srv_info.IsDeviceConnectedOnSerialPort);
                srv_info.IsDeviceConnectedToLocalServer = this.GetTagValue(sub_node, i.ax(-208721688), srv_info.IsDeviceConnectedToLocalServer);

                srv_info.IsLPTPrinting = this.GetTagValue(sub_node, i.ax(-208721774), srv_info.IsLPTPrinting);
                srv_info.LPTPort = this.GetTagValue(sub_node, i.ax(-208721732), srv_info.LPTPort);

                srv_info.IsBalloonMsgEnabled = this.GetTagValue(sub_node, i.ax(-208721742), srv_info.IsBalloonMsgEnabled);

                srv_info.DevAdd = this.GetTagValue(sub_node, i.ax(-208722092), srv_info.DevAdd);
                srv_info.DevPort = this.GetTagValue(sub_node, i.ax(-208722101), srv_info.DevPort);

                srv_info.OpenInterface = this.GetTagValue(sub_node, i.ax(-208722055), srv_info.OpenInterface);

                srv_info.IsTiffPrinting = this.GetTagValue(sub_node, i.ax(-208722075), srv_info.IsTiffPrinting);

                // The pattern is stored as plain element text and is not compiled or checked while
                // loading.
                srv_info.ItemGridRegex = this.GetTagValue(sub_node, i.ax(-208722160), srv_info.ItemGridRegex);
                srv_info.ItemGridOrder = this.GetTagValue(sub_node, i.ax(-208722116), srv_info.ItemGridOrder);

                srv_info.DigitsAfterDecimal = this.GetTagValue(sub_node, i.ax(-208722136), srv_info.DigitsAfterDecimal);
                srv_info.IsGrandTotalDiscount = this.GetTagValue(sub_node, i.ax(-208721964), srv_info.IsGrandTotalDiscount);

                srv_info.AccessKey = this.GetTagValue(sub_node, i.ax(-208721927), srv_info.AccessKey);
                srv_info.TaxId = this.GetTagValue(sub_node, i.ax(-208721943), srv_info.TaxId);
                srv_info.BranchId = this.GetTagValue(sub_node, i.ax(-208722019), srv_info.BranchId);
                srv_info.POSId = this.GetTagValue(sub_node, i.ax(-208722030), srv_info.POSId);
                srv_info.RegId = this.GetTagValue(sub_node, i.ax(-208722042), srv_info.RegId);
                srv_info.ClinetId = this.GetTagValue(sub_node, i.ax(-208721990), srv_info.ClinetId);

                // The writer emits IsDirectPrinting beside IsPortPrinting, not here. Reader and
                // writer order differs in several places, so when editing, match entries by key,
                // not by position.
                srv_info.IsDirectPrinting = this.GetTagValue(sub_node, i.ax(-208722005), srv_info.IsDirectPrinting);
                srv_info.MasterHSN = this.GetTagValue(sub_node, i.ax(-208722352), srv_info.MasterHSN);
                srv_info.TimeFormat = this.GetTagValue(sub_node, i.ax(-208722368), srv_info.TimeFormat);
                srv_info.PrintHash = this.GetTagValue(sub_node, i.ax(-208722317), srv_info.PrintHash);
                srv_info.LocalServerIP = this.GetTagValue(sub_node, i.ax(-208722333), srv_info.LocalServerIP);
                srv_info.LocalServerPort = this.GetTagValue(sub_node, i.ax(-208722417), srv_info.LocalServerPort);


                srv_info.Ph1 = this.GetTagValue(sub_node, i.ax(-208722379), srv_info.Ph1);
                srv_info.Ph2 = this.GetTagValue(sub_node, i.ax(-208722385), srv_info.Ph2);
                srv_info.Ph3 = this.GetTagValue(sub_node, i.ax(-208722399), srv_info.Ph3);
                srv_info.Ph4 = this.GetTagValue(sub_node, i.ax(-208722213), srv_info.Ph4);
                srv_info.Ph5 = this.GetTagValue(sub_node, i.ax(-208722227), srv_info.Ph5);
                srv_info.Pf1 = this.GetTagValue(sub_node, i.ax(-208722233), srv_info.Pf1);
                srv_info.Pf2 = this.GetTagValue(sub_node, i.ax(-208722183), srv_info.Pf2);
                srv_info.Pf3 = this.GetTagValue(sub_node, i.ax(-208722189), srv_info.Pf3);
                srv_info.Pf4 = this.GetTagValue(sub_node, i.ax(-208722203), srv_info.Pf4);
                srv_info.Pf5 = this.GetTagValue(sub_node, i.ax(-208722273), srv_info.Pf5);
                srv_info.ReceiptLogoPath = this.GetTagValue(sub_node, i.ax(-208722287), srv_info.ReceiptLogoPath);
                srv_info.BrandNameAr = this.GetTagValue(sub_node, i.ax(-208722241), srv_info.BrandNameAr);
                srv_info.BrandNameEng = this.GetTagValue(sub_node, i.ax(-208722263), srv_info.BrandNameEng);
                srv_info.Email = this.GetTagValue(sub_node, i.ax(-208722599), srv_info.Email);
                srv_info.SellerName = this.GetTagValue(sub_node, i.ax(-208722611), srv_info.SellerName);
                // CurrencyList is replaced with a new empty list before the groups are read. Any
                // currencies the constructor placed there are discarded whenever the root node
                // exists.
                srv_info.CurrencyList = new List<CurrDetails>();

                // Seven numbered currency groups follow, each with its own keys for Name, IBC,
                // ExchangeRate and Identifiers. A group is taken only when its Name comes back
                // non-empty, and curr is replaced by a fresh instance after every Add. Example:
                // group one has no Name and group two has Name "USD". The list then holds only
                // USD, at index 0, and the writer stores index 0 under group one's keys. So USD
                // moves into the first group on the next save.
                CurrDetails curr = new CurrDetails();
                // Name is fetched twice, once for this emptiness test and once for the assignment,
                // both with the same key.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722564), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722564), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722580), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722659), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722673), curr.Identifiers);
                    // Identifiers is split on commas and spaces with empty pieces dropped: "USD,
                    // US$,,$" gives "USD", "US$" and "$". When Identifiers is null or empty,
                    // lstIdentifiers keeps whatever CurrDetails' constructor set. Only the
                    // Identifiers string is written back, so a change made only to lstIdentifiers
                    // is not saved.
                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Second group; it pairs with case 1 in WriteDataToXml, which must use these same
                // four keys.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722625), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722625), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722641), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722468), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722482), curr.Identifiers);
                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Third group; it pairs with case 2 in WriteDataToXml.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722434), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722434), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722450), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722529), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722551), curr.Identifiers);

                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Fourth group; it pairs with case 3 in WriteDataToXml.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722503), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722503), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722519), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722850), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722872), curr.Identifiers);

                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Fifth group; it pairs with case 4 in WriteDataToXml.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722824), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722824), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722840), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722919), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722933), curr.Identifiers);

                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Sixth group; it pairs with case 5 in WriteDataToXml.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722885), curr.Name)))
                {
                    curr = new CurrDetails();
                    curr.Name = GetTagValue(sub_node, i.ax(-208722885), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722901), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722728), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722742), curr.Identifiers);
                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }
                // Seventh and last group, paired with case 6. No further group is read, matching
                // the writer, which saves at most seven currencies.
                if (!String.IsNullOrEmpty(GetTagValue(sub_node, i.ax(-208722694), curr.Name)))
                {
                    curr.Name = GetTagValue(sub_node, i.ax(-208722694), curr.Name);
                    curr.IBC = GetTagValue(sub_node, i.ax(-208722710), curr.IBC);
                    curr.ExchangeRate = GetTagValue(sub_node, i.ax(-208722789), curr.ExchangeRate);
                    curr.Identifiers = GetTagValue(sub_node, i.ax(-208722811), curr.Identifiers);

                    if (!String.IsNullOrEmpty(curr.Identifiers))
                    {
                        curr.lstIdentifiers = curr.Identifiers.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    srv_info.CurrencyList.Add(curr);
                    curr = new CurrDetails();
                }

                // Flat settings resume here. sub_node still refers to the root at this point, so
                // these lookups run under the root like the ones above the currency groups.
                srv_info.ClientTIN = this.GetTagValue(sub_node, i.ax(-208722763), srv_info.ClientTIN);
                srv_info.POSName = this.GetTagValue(sub_node, i.ax(-208722779), srv_info.POSName);
                srv_info.CUSerialLabel = this.GetTagValue(sub_node, i.ax(-208723109), srv_info.CUSerialLabel);
                srv_info.CUInvoiceLabel = this.GetTagValue(sub_node, i.ax(-208723128), srv_info.CUInvoiceLabel);
                srv_info.AllowedCustomerTIN = this.GetTagValue(sub_node, i.ax(-208723076), srv_info.AllowedCustomerTIN);
                srv_info.OutputFolderPathSetting = this.GetTagValue(sub_node, i.ax(-208723097), srv_info.OutputFolderPathSetting);
                srv_info.OutputFolderCustomPath = this.GetTagValue(sub_node, i.ax(-208723195), srv_info.OutputFolderCustomPath);
                srv_info.FailedReceiptPathSetting = this.GetTagValue(sub_node, i.ax(-208723160), srv_info.FailedReceiptPathSetting);
                srv_info.FailedReceiptFolderName = this.GetTagValue(sub_node, i.ax(-208722999), srv_info.FailedReceiptFolderName);
                srv_info.OutputFileNameSetting = this.GetTagValue(sub_node, i.ax(-208722961), srv_info.OutputFileNameSetting);
                srv_info.ReceiptBackupPathSetting = this.GetTagValue(sub_node, i.ax(-208723053), srv_info.ReceiptBackupPathSetting);
                srv_info.ReceiptBackupPath = this.GetTagValue(sub_node, i.ax(-208723020), srv_info.ReceiptBackupPath);

                // These discount, validation and reason-code settings are flat elements under the
                // root. The writer emits them in a different order, so pair them by key.
                srv_info.IsFullItemDiscountAppearAsSubtotalDiscount = this.GetTagValue(sub_node, i.ax(-208723364), srv_info.IsFullItemDiscountAppearAsSubtotalDiscount);
                srv_info.IsReceiptValidationRequired = this.GetTagValue(sub_node, i.ax(-208723391), srv_info.IsReceiptValidationRequired);
                srv_info.PrintBatch = this.GetTagValue(sub_node, i.ax(-208723351), srv_info.PrintBatch);
                srv_info.GraphicBasedCapturing = this.GetTagValue(sub_node, i.ax(-208723432), srv_info.GraphicBasedCapturing);
                srv_info.ExemptReasonCode = this.GetTagValue(sub_node, i.ax(-208723396), srv_info.ExemptReasonCode);
                srv_info.ZeroRatedReasonCode = this.GetTagValue(sub_node, i.ax(-208723420), srv_info.ZeroRatedReasonCode);
                srv_info.NoVatReasonCode = this.GetTagValue(sub_node, i.ax(-208723250), srv_info.NoVatReasonCode);

                srv_info.AuthToken = this.GetTagValue(sub_node, i.ax(-208723212), srv_info.AuthToken);
                srv_info.IgnoreNegativeAmountItem = this.GetTagValue(sub_node, i.ax(-208723228), srv_info.IgnoreNegativeAmountItem);
                srv_info.IsNegetiveAmountItemPayment = this.GetTagValue(sub_node, i.ax(-208723323), srv_info.IsNegetiveAmountItemPayment);
                srv_info.ItemDiscountType = this.GetTagValue(sub_node, i.ax(-208723289), srv_info.ItemDiscountType);

                srv_info.MerchantServiceID = this.GetTagValue(sub_node, i.ax(-208723636), srv_info.MerchantServiceID);
                srv_info.Certificate = this.GetTagValue(sub_node, i.ax(-208723596), srv_info.Certificate);
                srv_info.PublicKey = this.GetTagValue(sub_node, i.ax(-208723610), srv_info.PublicKey);
                // From here sub_node refers to the endpoint container, not the root. The search is
                // anchored by calling it on node. A missing container leaves DestinationFmuList as
                // the constructor made it.
                sub_node = node.SelectSingleNode(i.ax(-208723690));
                if (sub_node != null)
                {
                    // Each matching child becomes one DestinationEndPoint, appended in document
                    // order. A container with no matching children adds nothing.
                    XmlNodeList nodeList = sub_node.SelectNodes(i.ax(-208723701));
                    foreach (XmlNode objNode in nodeList)
                    {
                        // A fresh DestinationEndPoint per child supplies the last argument of each
                        // GetTagValue call, so no value carries over from the previous entry.
                        DestinationEndPoint entry = new DestinationEndPoint();
                        entry.TcpPort = this.GetTagValue(objNode, i.ax(-208723651), entry.TcpPort);
                        entry.IpAddress = this.GetTagValue(objNode, i.ax(-208723658), entry.IpAddress);
                        entry.Name = this.GetTagValue(objNode, i.ax(-208723676), entry.Name);
                        // Active is read as text and parsed with bool.Parse. It accepts "True" or
                        // "False" in any case, ignoring surrounding whitespace. Any other text
                        // throws FormatException, which is not caught here and propagates out of
                        // ReadDataFromXml. The writer stores Active.ToString(), which yields
                        // "True" or "False", so files it writes parse back.
                        entry.Active = bool.Parse(this.GetTagValue(objNode, i.ax(-208723495), entry.Active.ToString()));
                        // DestinationFmuList is not created in this method, so ConfigDrvA must
                        // provide a non-null list before the first Add.
                        srv_info.DestinationFmuList.Add(entry);
                    }
                }

            }
            // The settings object is returned as its base type BaseXmlConf; ReadlFromXml casts it
            // back.
            return srv_info;
        }
        

        /// <summary>
        /// Internal function to write data to xml file
        /// </summary>
        /// <param name="writer">xml writer</param>
        /// <param name="data">data instance</param>
        protected override void WriteDataToXml(XmlWriter writer, BaseXmlConf data)
        {
            // The cast throws InvalidCastException when data is another BaseXmlConf type. A null
            // data passes the cast but fails at the first property access.
            ConfigDrvA srv_conf = (ConfigDrvA)data;

            // This outer element is closed by the final WriteEndElement of the method; everything
            // written in between becomes its child.
            writer.WriteStartElement(i.ax(-208723508));
            // Each setting becomes one simple element whose text is the property value. String
            // properties go in directly, and booleans go through ToString(), giving "True" or
            // "False".
            writer.WriteElementString(i.ax(-208721114), srv_conf.DefaultPrinter);
            writer.WriteElementString(i.ax(-208720947), srv_conf.IsPrinterDMP.ToString());
            writer.WriteElementString(i.ax(-208720898), srv_conf.PrintMethod.ToString());
            writer.WriteElementString(i.ax(-208720920), srv_conf.PdfInputFolder);
            writer.WriteElementString(i.ax(-208721001), srv_conf.PdfOutputFolder);
            // Enums are written as their integer value through an int cast, the same form
            // ReadDataFromXml casts back from.
            writer.WriteElementString(i.ax(-208720963), ((int)srv_conf.PdfPrintStoreOption).ToString());
            writer.WriteElementString(i.ax(-208720985), ((int)srv_conf.OperationMode).ToString());
            writer.WriteElementString(i.ax(-208721325), srv_conf.Language);
            writer.WriteElementString(i.ax(-208721344), srv_conf.DaemonTcpPort.ToString());
            writer.WriteElementString(i.ax(-208721300), srv_conf.PrintLogo);
            writer.WriteElementString(i.ax(-208721380), srv_conf.DecimalSymbol);
            writer.WriteElementString(i.ax(-208721400), srv_conf.DigitGroupingSymbol);
            writer.WriteElementString(i.ax(-208721359), srv_conf.IsPriceTaxIncluding.ToString());
            writer.WriteElementString(i.ax(-208721189), srv_conf.DateFormat);
            writer.WriteElementString(i.ax(-208721206), srv_conf.AmountFormat.ToString());
            writer.WriteElementString(i.ax(-208721161), srv_conf.IsProxyEnable.ToString());
            writer.WriteElementString(i.ax(-208721181), srv_conf.ProxyAddress);
            writer.WriteElementString(i.ax(-208721268), srv_conf.ProxyUserName);
            writer.WriteElementString(i.ax(-208721224), srv_conf.ProxyPasscode);
            writer.WriteElementString(i.ax(-208721244), srv_conf.CharToIgnore);

            // COMPort through FlowControl are strings and are written as they are, with no
            // conversion.
            writer.WriteElementString(i.ax(-208721583), srv_conf.COMPort);
            writer.WriteElementString(i.ax(-208721593), srv_conf.Databit);
            writer.WriteElementString(i.ax(-208691942), srv_conf.Parity);
            writer.WriteElementString(i.ax(-208721547), srv_conf.BaudRate);
            writer.WriteElementString(i.ax(-208721558), srv_conf.Stopbit);
            writer.WriteElementString(i.ax(-208721640), srv_conf.FlowControl);

            writer.WriteElementString(i.ax(-208721654), srv_conf.Header1);
            writer.WriteElementString(i.ax(-208721603), srv_conf.Header2);
            writer.WriteElementString(i.ax(-208721612), srv_conf.Header3);
            writer.WriteElementString(i.ax(-208721617), srv_conf.Header4);
            writer.WriteElementString(i.ax(-208721626), srv_conf.Header5);
            writer.WriteElementString(i.ax(-208721447), srv_conf.Header6);

            writer.WriteElementString(i.ax(-208721456), srv_conf.Serial);

            writer.WriteElementString(i.ax(-208721465), srv_conf.IsForcedToThermal.ToString());
            writer.WriteElementString(i.ax(-208721424), srv_conf.IsBackupEnable.ToString());

            writer.WriteElementString(i.ax(-208721433), srv_conf.IsPortPrinting.ToString());
            // IsDirectPrinting sits here beside IsPortPrinting, while the reader fetches it much
            // later. The order of elements in the saved file follows this method, not the reader.
            writer.WriteElementString(i.ax(-208722005), srv_conf.IsDirectPrinting.ToString());
            // SerialPort's non-string members are written with ToString(). The reader takes them
            // back through the GetTagValue overload selected by each member's own type, so that
            // text must be parseable by that overload.
            writer.WriteElementString(i.ax(-208721520), srv_conf.SerialPort.Name);
            writer.WriteElementString(i.ax(-208721534), srv_conf.SerialPort.BaudRate.ToString());
            writer.WriteElementString(i.ax(-208721492), srv_conf.SerialPort.DataBits.ToString());
            writer.WriteElementString(i.ax(-208721826), srv_conf.SerialPort.StopBits.ToString());
            writer.WriteElementString(i.ax(-208721848), srv_conf.SerialPort.Parity.ToString());

            // DeviceSerialPort is written with the same five-member layout as SerialPort, each
            // member under its own key.
            writer.WriteElementString(i.ax(-208721800), srv_conf.DeviceSerialPort.Name.ToString());
            writer.WriteElementString(i.ax(-208721821), srv_conf.DeviceSerialPort.BaudRate.ToString());
            writer.WriteElementString(i.ax(-208721910), srv_conf.DeviceSerialPort.DataBits.ToString());
            writer.WriteElementString(i.ax(-208721875), srv_conf.DeviceSerialPort.StopBits.ToString());
            writer.WriteElementString(i.ax(-208721708), srv_conf.DeviceSerialPort.Parity.ToString());

            writer.WriteElementString(i.ax(-208721667), srv_conf.IsDeviceConnectedOnSerialPort.ToString());
            writer.WriteElementString(i.ax(-208721688), srv_conf.IsDeviceConnectedToLocalServer.ToString());

            writer.WriteElementString(i.ax(-208721774), srv_conf.IsLPTPrinting.ToString());
            writer.WriteElementString(i.ax(-208721732), srv_conf.LPTPort);

            writer.WriteElementString(i.ax(-208721742), srv_conf.IsBalloonMsgEnabled.ToString());

            writer.WriteElementString(i.ax(-208722092), srv_conf.DevAdd);
            writer.WriteElementString(i.ax(-208722101), srv_conf.DevPort);

            writer.WriteElementString(i.ax(-208722055), srv_conf.OpenInterface.ToString());
            writer.WriteElementString(i.ax(-208722075), srv_conf.IsTiffPrinting.ToString());

            writer.WriteElementString(i.ax(-208722160), srv_conf.ItemGridRegex);
            writer.WriteElementString(i.ax(-208722116), srv_conf.ItemGridOrder);

            writer.WriteElementString(i.ax(-208722136), srv_conf.DigitsAfterDecimal.ToString());
            writer.WriteElementString(i.ax(-208721964), srv_conf.IsGrandTotalDiscount.ToString());
            // From SellerName onward, identity, tax and label settings come in an order that
            // differs from the reader's; each element is still matched by its key.
            writer.WriteElementString(i.ax(-208722611), srv_conf.SellerName);
            writer.WriteElementString(i.ax(-208722241), srv_conf.BrandNameAr);
            writer.WriteElementString(i.ax(-208722263), srv_conf.BrandNameEng);
            writer.WriteElementString(i.ax(-208722599), srv_conf.Email);
            writer.WriteElementString(i.ax(-208721927), srv_conf.AccessKey);
            writer.WriteElementString(i.ax(-208721943), srv_conf.TaxId);
            writer.WriteElementString(i.ax(-208722019), srv_conf.BranchId);
            writer.WriteElementString(i.ax(-208722030), srv_conf.POSId);
            writer.WriteElementString(i.ax(-208722042), srv_conf.RegId);
            writer.WriteElementString(i.ax(-208721990), srv_conf.ClinetId);
            writer.WriteElementString(i.ax(-208722352), srv_conf.MasterHSN);
            writer.WriteElementString(i.ax(-208722317), srv_conf.PrintHash.ToString());
            writer.WriteElementString(i.ax(-208722333), srv_conf.LocalServerIP);
            writer.WriteElementString(i.ax(-208722417), srv_conf.LocalServerPort);
            writer.WriteElementString(i.ax(-208722763), srv_conf.ClientTIN);
            writer.WriteElementString(i.ax(-208722779), srv_conf.POSName);
            writer.WriteElementString(i.ax(-208723128), srv_conf.CUInvoiceLabel);
            writer.WriteElementString(i.ax(-208723109), srv_conf.CUSerialLabel);
            writer.WriteElementString(i.ax(-208723076), srv_conf.AllowedCustomerTIN);

            // The five Ph and five Pf values and ReceiptLogoPath are strings written as they are,
            // under the same keys the reader uses.
            writer.WriteElementString(i.ax(-208722379), srv_conf.Ph1);
            writer.WriteElementString(i.ax(-208722385), srv_conf.Ph2);
            writer.WriteElementString(i.ax(-208722399), srv_conf.Ph3);
            writer.WriteElementString(i.ax(-208722213), srv_conf.Ph4);
            writer.WriteElementString(i.ax(-208722227), srv_conf.Ph5);
            writer.WriteElementString(i.ax(-208722233), srv_conf.Pf1);
            writer.WriteElementString(i.ax(-208722183), srv_conf.Pf2);
            writer.WriteElementString(i.ax(-208722189), srv_conf.Pf3);
            writer.WriteElementString(i.ax(-208722203), srv_conf.Pf4);
            writer.WriteElementString(i.ax(-208722273), srv_conf.Pf5);
            writer.WriteElementString(i.ax(-208722287), srv_conf.ReceiptLogoPath);

            // These path and file-name settings are written with ToString(). The reader passes
            // their current values to GetTagValue, so this text must be something the matching
            // overload can read back.
            writer.WriteElementString(i.ax(-208723097), srv_conf.OutputFolderPathSetting.ToString());
            writer.WriteElementString(i.ax(-208723195), srv_conf.OutputFolderCustomPath);
            writer.WriteElementString(i.ax(-208723160), srv_conf.FailedReceiptPathSetting.ToString());
            writer.WriteElementString(i.ax(-208722999), srv_conf.FailedReceiptFolderName);
            writer.WriteElementString(i.ax(-208722961), srv_conf.OutputFileNameSetting.ToString());
            writer.WriteElementString(i.ax(-208723053), srv_conf.ReceiptBackupPathSetting.ToString());
            writer.WriteElementString(i.ax(-208723020), srv_conf.ReceiptBackupPath);

            writer.WriteElementString(i.ax(-208723364), srv_conf.IsFullItemDiscountAppearAsSubtotalDiscount.ToString());
            writer.WriteElementString(i.ax(-208723391), srv_conf.IsReceiptValidationRequired.ToString());
            writer.WriteElementString(i.ax(-208723351), srv_conf.PrintBatch.ToString());
            writer.WriteElementString(i.ax(-208723396), srv_conf.ExemptReasonCode);
            writer.WriteElementString(i.ax(-208723420), srv_conf.ZeroRatedReasonCode);
            writer.WriteElementString(i.ax(-208723250), srv_conf.NoVatReasonCode);

            writer.WriteElementString(i.ax(-208723432), srv_conf.GraphicBasedCapturing.ToString());

            writer.WriteElementString(i.ax(-208723212), srv_conf.AuthToken);
            // TimeFormat is written near the end, although the reader fetches it with the display
            // settings; only the key links the two.
            writer.WriteElementString(i.ax(-208722368), srv_conf.TimeFormat);
            writer.WriteElementString(i.ax(-208723228), srv_conf.IgnoreNegativeAmountItem.ToString());
            writer.WriteElementString(i.ax(-208723323), srv_conf.IsNegetiveAmountItemPayment.ToString());
            writer.WriteElementString(i.ax(-208723289), srv_conf.ItemDiscountType.ToString());
            
            writer.WriteElementString(i.ax(-208723636), srv_conf.MerchantServiceID);
            writer.WriteElementString(i.ax(-208723596), srv_conf.Certificate);
            writer.WriteElementString(i.ax(-208723610), srv_conf.PublicKey);

            // A null or empty CurrencyList writes no currency elements at all, so the file holds
            // no group for the reader to take.
            if (srv_conf.CurrencyList != null && srv_conf.CurrencyList.Count > 0)
            {
                // The list index chooses the group of keys: index 0 goes to the first group and
                // index 6 to the seventh. Indexes 7 and above match no case and are skipped, so a
                // list of nine currencies saves only the first seven.
                for (int iLoop = 0; iLoop < srv_conf.CurrencyList.Count; iLoop++)
                {
                    // Each case must use the same four keys as the matching group in
                    // ReadDataFromXml. Within a group the writer emits Name, Identifiers, IBC and
                    // ExchangeRate, in that order.
                    switch (iLoop)
                    {
                        case 0:
                            writer.WriteElementString(i.ax(-208722564), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722673), srv_conf.CurrencyList[iLoop].Identifiers);
                            // IBC and ExchangeRate are written with ToString(). The reader gets
                            // them back through GetTagValue with a fresh CurrDetails' values as
                            // the last argument.
                            writer.WriteElementString(i.ax(-208722580), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722659), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 1:
                            writer.WriteElementString(i.ax(-208722625), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722482), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722641), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722468), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 2:
                            writer.WriteElementString(i.ax(-208722434), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722551), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722450), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722529), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 3:
                            writer.WriteElementString(i.ax(-208722503), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722872), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722519), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722850), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 4:
                            writer.WriteElementString(i.ax(-208722824), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722933), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722840), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722919), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 5:
                            writer.WriteElementString(i.ax(-208722885), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722742), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722901), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722728), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                        case 6:
                            writer.WriteElementString(i.ax(-208722694), srv_conf.CurrencyList[iLoop].Name);
                            writer.WriteElementString(i.ax(-208722811), srv_conf.CurrencyList[iLoop].Identifiers);
                            writer.WriteElementString(i.ax(-208722710), srv_conf.CurrencyList[iLoop].IBC.ToString());
                            writer.WriteElementString(i.ax(-208722789), srv_conf.CurrencyList[iLoop].ExchangeRate.ToString());
                            break;
                    }
                }
            }
            // The endpoint container is written only when the list has entries. An empty list
            // omits it, and the reader's null check on the container then skips the endpoint loop.
            if (srv_conf.DestinationFmuList.Count > 0)
            {
                writer.WriteStartElement(i.ax(-208723690));
                foreach (DestinationEndPoint entry in srv_conf.DestinationFmuList)
                {
                    // Each endpoint is its own element, closed by the WriteEndElement inside the
                    // loop; the one after the loop closes the container. An unbalanced pair here
                    // would nest later output under the wrong parent.
                    writer.WriteStartElement(i.ax(-208723701));
                    writer.WriteElementString(i.ax(-208723651), entry.TcpPort.ToString());
                    writer.WriteElementString(i.ax(-208723658), entry.IpAddress);
                    writer.WriteElementString(i.ax(-208723676), entry.Name);
                    writer.WriteElementString(i.ax(-208723495), entry.Active.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // Closes the outer element opened at the start of the method. It must remain last so
            // the currency groups and the endpoint container stay inside it.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Delegates to ReadBaseFromXml with the file name and casts the BaseXmlConf it returns to
        /// ConfigDrvA. A null result stays null, and an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public ConfigDrvA ReadlFromXml(String xmlFileName)
        {
            return (ConfigDrvA)base.ReadBaseFromXml(xmlFileName);
        }

        /// <summary>
        /// Accepts only ConfigDrvA, the type that WriteDataToXml casts its data to, and passes it
        /// with the file name to WriteBaseToXml.
        /// </summary>
        public void WriteToXml(String xmlFileName, ConfigDrvA config)
        {
            base.WriteBaseToXml(xmlFileName, config);
        }
    }
}
