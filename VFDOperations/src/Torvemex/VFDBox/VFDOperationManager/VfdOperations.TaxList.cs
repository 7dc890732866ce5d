/*
 * Turns the tax authority's tax list into TaxTypeMaster records, each with a save mode, assigns
 * them acronyms and HSN codes, writes device certificates to disk, and builds sample data for
 * registration, configuration and signing. GetFinalTaxList copies each incoming tax into a
 * TaxTypeMaster and passes the list to _GetFinalTaxes. That method loads the stored taxes and runs
 * UpdateAcronymForTax so every incoming tax carries a TaxType code. It then pairs incoming and
 * stored taxes on that code and lets CheckIfTaxConflicts compare their date ranges to choose
 * Insert, Update, InsertButDontUse or InsertButCouldntUse. GetUpdatedHSNAlias turns the resulting
 * taxes into HSN entries numbered after the last stored VFDT code, while SaveCertificate and
 * TestSign share one per-TIN folder layout holding Certificate.txt and PrivateKey.txt. All members
 * are static and keep no state between calls, and failures come back as an out nError code or a
 * null result plus a log entry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using Torvemex.Client.SignProcess;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using Newtonsoft.Json;
using Global = Torvemex.VFDBox.Common.Global;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;
using PaymentMode = VFD.DBManager.PaymentMode;
namespace Torvemex.VFDBox.VFDOperationManager
{
    /// <summary>
    /// This contains APIs relates to Device Registraion, Txn signature, Reconciliation and other operations
    /// </summary>
    public partial class VfdOperations
    {
        /// <summary>
        /// Joins only the non-empty parts into one log line, each after its label and separated by
        /// commas; the ismore flag keeps a comma from being written before the first part. Example:
        /// activity "Sign", signMode null, INVOICEINDEX "12", gref "" and methodInvoked "Save" give
        /// "Sign, INVOICEINDEX - 12, MethodInvoked - Save".
        /// </summary>
        static private string GetLogRelevantInfo(string activity, string signMode, string INVOICEINDEX, string gref, string methodInvoked, string[] additionalInfo)
        {
            string strProLog = string.Empty;
            bool ismore = false;
            if (!string.IsNullOrEmpty(activity))
            {
                strProLog = activity;
                ismore = true;
            }
            if (!string.IsNullOrEmpty(signMode))
            {
                if (ismore)
                    strProLog = strProLog + ", ";
                strProLog = strProLog + "Mode - " + signMode;
                ismore = true;
            }
            if (!string.IsNullOrEmpty(INVOICEINDEX))
            {
                if (ismore)
                    strProLog = strProLog + ", ";
                strProLog = strProLog + "INVOICEINDEX - " + INVOICEINDEX;
                ismore = true;
            }
            if (!string.IsNullOrEmpty(gref))
            {
                if (ismore)
                    strProLog = strProLog + ", ";
                strProLog = strProLog + "gref - " + gref;
                ismore = true;
            }
            if (!string.IsNullOrEmpty(methodInvoked))
            {
                if (ismore)
                    strProLog = strProLog + ", ";
                strProLog = strProLog + "MethodInvoked - " + methodInvoked;
                ismore = true;
            }
            // The additionalInfo strings are concatenated with no separator, so {"a","b"} adds ",
            // Info - ab"; like the other parts, the leading comma is written only when an earlier
            // part was written.
            if (additionalInfo != null && additionalInfo.Length != 0)
            {
                string info = string.Concat(additionalInfo);
                if (ismore)
                    strProLog = strProLog + ", ";
                strProLog = strProLog + "Info - " + info;
            }
            return strProLog;
        }

        #region Search Existing Records Info

        /// <summary>
        /// This will return the Final Item List, avoiding all duplicate and already inserted data in VirtualFD DB
        /// </summary>
        /// <param name="ZimraTaxList">List of Tax to be scanned, compared with VirtualFD DB and insert newly added/updated one</param>
        /// <param name="IsFirstDay">Identify if this is Registration call or else, based on that, will fill the Tax save mode in Taxtype</param>
        /// <param name="Unwantedtaxes">list of Taxes that are configured in VirtualFD DB but not got it in Zimra</param>
        static public List<TaxTypeMaster> GetFinalTaxList(List<ZimraTaxData> ZimraTaxList, bool IsFirstDay,
                                out List<string> Unwantedtaxes, out long nError)
        {
            // Each incoming tax becomes a TaxTypeMaster. ValidFrom goes into P1, ValidUpto into P2
            // and the numeric TaxID, as text, into P3; CheckIfTaxConflicts later parses P1 and P2
            // as the start and end dates. ZimraTaxList must not be null, because it is enumerated
            // before any try block.
            List<TaxTypeMaster> TaxDatas = new List<TaxTypeMaster>();
            foreach (ZimraTaxData Tax in ZimraTaxList)
            {
                TaxTypeMaster TaxData = new TaxTypeMaster();
                TaxData.Name = Tax.TaxName;
                TaxData.TaxRate = Tax.TaxPercent;
                TaxData.P1 = Tax.ValidFrom;
                TaxData.P2 = Tax.ValidUpto;
                TaxData.P3 = Tax.TaxID.ToString();
                // The copied TaxType is only a starting value. UpdateAcronymForTax in
                // _GetFinalTaxes overwrites it with a stored or newly chosen acronym unless that
                // step throws.
                TaxData.TaxType = Tax.TaxType;

                TaxDatas.Add(TaxData);
            }

            // nError and Unwantedtaxes come straight from _GetFinalTaxes. A null return means the
            // stored taxes could not be read, a conflict check failed, or an exception was logged.
            return _GetFinalTaxes(TaxDatas, IsFirstDay, out Unwantedtaxes, out nError);
        }



        /// <summary>
        /// This function returns the HSN name and Details for the given tax, for using by Restaurants.
        /// </summary>
        static private HSNMaster GetUpdatedHsnMaster(TaxTypeMaster InputTaxData, int iTax)
        {
            // Builds one HSN entry tied to a tax through its TaxType. The code is "VFDT" followed
            // by the index, so index 3 gives VFDT3, and the name wraps the tax name, for example
            // "HSN_Exempt_Only". LastUpdated is the local time in Global.DateTimeDbFormat.
            HSNMaster hsnMaster = new HSNMaster()
            {
                HSNName = "HSN_" + InputTaxData.Name + "_Only",
                TaxType = InputTaxData.TaxType,
                IsDeleted = 0,
                Version = "0",
                LastUpdated = DateTime.Now.ToString(Global.DateTimeDbFormat),
                HSNCode = "VFDT" + iTax.ToString()
            };

            return hsnMaster;
        }


        /// <summary>
        /// This function returns update needed HSN name and Details for using by Restaurants.
        /// </summary>
        /// <param name="ZimraTaxesInUse"></param>
        /// <param name="IsFirstDay"></param>
        static private List<HSNMaster> GetUpdatedHSNAlias(List<TaxTypeMaster> ZimraTaxesInUse, bool IsFirstDay)
        {
            List<HSNMaster> UpdatedHSNList = new List<HSNMaster>();

            // On the first day every tax in the list gets an entry, numbered from 1 in list order,
            // whatever its TaxSaveMode.
            if (IsFirstDay)
            {
                int iTax = 1;
                foreach (var taxdata in ZimraTaxesInUse)
                {
                    HSNMaster hsnMaster = GetUpdatedHsnMaster(taxdata, iTax);
                    UpdatedHSNList.Add(hsnMaster);
                    iTax++;
                }
            }
            else
            {
                long nError = 0;
                // On other days numbering continues after the last stored HSN. A read error, shown
                // by a nonzero nError, is only logged, and an empty list is returned.
                HSNMaster lastInsertedHSN = VFD.DBManager.ManageHSNMaster.GetLastInsertedHSN(out nError);
                if (nError == 0)
                {
                    if (lastInsertedHSN != null)
                    {
                        string LastHSNCode = lastInsertedHSN.HSNCode;

                        // Only a code containing "VFDT" is used. The index is taken as the text
                        // after the first four characters, so "VFDT7" yields "7".
                        if (LastHSNCode.IndexOf("VFDT") > -1)
                        {
                            string iTax = LastHSNCode.Substring(4);

                            if (!string.IsNullOrEmpty(iTax))
                            {
                                int TaxIndex;
                                if (int.TryParse(iTax, out TaxIndex))
                                {
                                    // Numbering resumes one past the last code, so after VFDT7 two
                                    // taxes marked Insert become VFDT8 and VFDT9. Taxes in any
                                    // other save mode get no HSN entry on this path.
                                    TaxIndex++;
                                    foreach (var taxdata in ZimraTaxesInUse)
                                    {
                                        if (taxdata.TaxSaveMode == TaxSaveMode.Insert)
                                        {
                                            HSNMaster hsnMaster = GetUpdatedHsnMaster(taxdata, TaxIndex);
                                            UpdatedHSNList.Add(hsnMaster);

                                            TaxIndex++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Here and in the two branches below, the failure is logged
                                    // and no entries are added, so the returned list is empty.
                                    VFDLogger.LogErrorMessage("Failed to parse last inserted HSN - " + iTax);
                                }
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Last HSN doesnt have index after -VFDT-");
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Last HSN doesnt have -VFDT-");
                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Failed to get Last inserted HSN");

                        // With no HSN stored yet, all taxes are numbered from 1 as on the first
                        // day, and the save mode is not checked here either.
                        int iTax = 1;
                        foreach (var taxdata in ZimraTaxesInUse)
                        {
                            HSNMaster hsnMaster = GetUpdatedHsnMaster(taxdata, iTax);
                            UpdatedHSNList.Add(hsnMaster);

                            iTax++;
                        }
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Failed to get last inserted HSN with error - " + nError);
                }
            }
            return UpdatedHSNList;
        }


        /// <summary>
        /// Sample input for GetFinalTaxList: a single tax with id 513 named Exempt at zero percent
        /// and no ValidUpto. TestSign puts the same id and name on its receipt. TaxType is left
        /// unset, and UpdateAcronymForTax would give this name EXM.
        /// </summary>
        static private List<ZimraTaxData> TestZimraTaxData()
        {
            List<ZimraTaxData> TaxList = new List<ZimraTaxData>();

            ZimraTaxData Tax = new ZimraTaxData();
            Tax.TaxID = 513;
            Tax.TaxName = "Exempt";
            Tax.TaxPercent = decimal.Zero;
            Tax.ValidFrom = "2020-01-01T00:00:00";
            TaxList.Add(Tax);

            return TaxList;
        }

        /// <summary>
        /// Sample registration result with placeholder certificate and key text. Its OperationID is
        /// the same value used in Test_GetConfigResponse.
        /// </summary>
        static private VFDRegistrationResponse Test_GetRegisterResponse()
        {
            VFDRegistrationResponse VfdRegisterResp = new VFDRegistrationResponse();

            ZimraRegisterClient content = new ZimraRegisterClient();
            content.Certificate = "<TEST_CERTIFICATE>";
            content.OperationID = "6H4WVC7H-J2SNW2DCKK3-R5TITWP4BO";
            content.PrivateKey = "<TEST_PRIVATE_KEY>";
            VfdRegisterResp.AdditionalData = content;

            return VfdRegisterResp;
        }

        /// <summary>
        /// Sample configuration response with ResponseCode 0 that fills the config, status and
        /// open-day sections with fixed values. The ConfigResp built below is what ends up in
        /// ResponseData.
        /// </summary>
        static private VFDCompositeConfigResponse Test_GetConfigResponse()
        {
            VFDCompositeConfigResponse VfdConfigResp = new VFDCompositeConfigResponse();
            VfdConfigResp.ResponseData = new ZimraConfigResponse();
            VfdConfigResp.ResponseCode = 0;
            ZimraConfigResponse ConfigResp = new ZimraConfigResponse();

            ConfigResp.ConfigData = new ZimraConfigResponseData();
            ConfigResp.OpenDayData = new ZimraOpenDayResponseData();
            ConfigResp.StatusData = new ZimraStatusResponseData();

            ConfigResp.ConfigData.CertificateValidTill = "2021-11-03T13:56:29";
            ConfigResp.ConfigData.DeviceBranchCity = "Harare";
            ConfigResp.ConfigData.DeviceBranchEmail = "branch.contact@mail.example";
            ConfigResp.ConfigData.DeviceBranchHouseNumber = "600";
            ConfigResp.ConfigData.DeviceBranchName = "Main Branch";
            ConfigResp.ConfigData.DeviceBranchPhoneNumber = "700000000";
            ConfigResp.ConfigData.DeviceBranchProvince = "Mt.Pleasant";
            ConfigResp.ConfigData.DeviceBranchStreet = "Panorama5";
            ConfigResp.ConfigData.DeviceOperatingMode = 1;
            ConfigResp.ConfigData.DeviceSerialNo = "srno-1012";
            ConfigResp.ConfigData.OperationID = "6H4WVC7H-J2SNW2DCKK3-R5TITWP4BO";
            ConfigResp.ConfigData.QrUrl = "qr.example";
            ConfigResp.ConfigData.TaxpayerDayEndNotificationHrs = 6;
            ConfigResp.ConfigData.TaxPayerDayMaxHrs = 8;
            ConfigResp.ConfigData.TaxPayerName = "TEST TAXPAYER";
            ConfigResp.ConfigData.TaxPayerTIN = "1000000001";
            ConfigResp.ConfigData.VatNumber = "200000001";

            ConfigResp.StatusData.FiscalDayClosed = "";
            ConfigResp.StatusData.FiscalDayReconciliationMode = 1;
            // The status signature and hash are fixed sample strings used as given; nothing here
            // checks them.
            ConfigResp.StatusData.FiscalDayServerSignature = "Y0IDHEdulWa9fSyWRLavdlr0i29Wff2DlsBn9s+Ub6D6aeBAnIziLAEv0Hi3wd8VoKnsHE0x9LNPNRJL6fka0hyqe5o33jlyAnFg4m0uIrugbHr4FKLXDQvHxZ5XGNGSrnF8MDYD94akULTnmPDyUPFRh7zhwTOJjZFqbzSvZK/11yuQRosGGI5oREmCJIBNhM8aoSRmYIv8NxVqLboHOFi0Eu/E5MLeAz0a797KaaxqkzohgFybi6qxZufoI1YbIGmebJ55B+w3zY/gbYduBq/wxmxfuUAy7uGte17zS43Ffv5VaRzBU51nt9OylnbocXFkHiISpCN4Cf9MDUjJxw==";
            ConfigResp.StatusData.FiscalDayServerSignatureCertificateThumbprint = "";
            ConfigResp.StatusData.FiscalDayServerSignatureHash = "JkhZJtm3CR1c/0KSk38VqgaZhJ9/eXdcVZQ5C+9Xxyw16XwNoTV9uoIKCYZ5beYjG/1h1aqHHBxqF5KsT9kquQ==";
            ConfigResp.StatusData.FiscalDayStatus = 1;
            ConfigResp.StatusData.LastFiscalDayNo = "111";
            ConfigResp.StatusData.LastReceiptGlobalNo = "111";
            ConfigResp.StatusData.OperationID = "y7gf56fy5f";
            ConfigResp.OpenDayData.FiscalDayNo = "0";
            ConfigResp.OpenDayData.OperationID = "k7g6f6gf67";

            VfdConfigResp.ResponseData = ConfigResp;



            return VfdConfigResp;
        }

        #endregion Search Existing Records Info


        /// <summary>
        /// Taxes available in VirtualFD DB that are missing from LatestTaxes
        /// </summary>
        /// <param name="LatestTaxes">Tax List  to be saved to VirtualFD DB</param>
        /// <param name="TaxesAlreadyExisting">Already saved Taxes in database</param>
        static private List<string> ExtractUnwantedTaxes(List<TaxTypeMaster> LatestTaxes, List<TaxTypeMaster> TaxesAlreadyExisting)
        {
            // Lists stored TaxType codes that no incoming tax carries. The comparison ignores
            // case, so a stored "ec" is kept when an incoming tax has "EC". Each stored tax is
            // checked against the whole incoming list, and a stored code that appears twice is
            // reported twice.
            List<string> UnWantedTax = new List<string>();

            foreach (TaxTypeMaster existingTax in TaxesAlreadyExisting)
            {
                bool existing = false;
                foreach (TaxTypeMaster latestTax in LatestTaxes)
                {
                    if (latestTax.TaxType.ToLower() == existingTax.TaxType.ToLower())
                    {
                        existing = true;
                        break;
                    }
                }
                if (!existing)
                {
                    UnWantedTax.Add(existingTax.TaxType);
                }
            }
            return UnWantedTax;
        }
        /// <summary>
        /// Collects the TaxType of every tax in order, duplicates included, to seed the list of
        /// codes already taken.
        /// </summary>
        static private List<string> GetTaxAcronym(List<TaxTypeMaster> LatestTaxes)
        {
            List<string> taxCodesInUse = new List<string>();

            foreach (TaxTypeMaster Tax in LatestTaxes)
            {
                taxCodesInUse.Add(Tax.TaxType);
            }
            return taxCodesInUse;
        }
        /// <summary>
        /// Sets TaxType on each incoming tax in place; the objects are shared with the caller, so
        /// the change shows in LatestTaxes after the call. An incoming tax whose Name exactly
        /// matches a stored tax's Name, with case counting, reuses that tax's code, so a renewed
        /// "Exempt" keeps the code it was stored with.
        /// </summary>
        static private void UpdateAcronymForTax(ref List<TaxTypeMaster> LatestTaxes, ref List<TaxTypeMaster> taxTypes)
        {
            try
            {
                bool taxAlreadyRetrived = false;
                List<string> taxCodesInUse = new List<string>();

                if (taxTypes != null && taxTypes.Count > 0)
                {
                    foreach (TaxTypeMaster LatestTax in LatestTaxes)
                    {
                        bool matchFound = false;
                        foreach (TaxTypeMaster tax in taxTypes)
                        {
                            if (LatestTax.Name == tax.Name)
                            {
                                LatestTax.TaxType = tax.TaxType;
                                matchFound = true;
                                break;
                            }
                        }
                        if (!matchFound)
                        {
                            // Codes in use are gathered from the stored taxes once, on the first
                            // unmatched tax. The same list then also records each code handed out,
                            // so two new taxes never draw the same code.
                            if (!taxAlreadyRetrived)
                            {
                                taxCodesInUse = GetTaxAcronym(taxTypes);
                                taxAlreadyRetrived = true;
                            }
                            LatestTax.TaxType = UpdateTaxAcronym(LatestTax.Name, ref taxCodesInUse);
                        }
                    }
                }
                else
                {
                    // With no stored taxes, every code is new and the in-use list starts empty, so
                    // drawing starts at the first entry of bx.
                    foreach (TaxTypeMaster LatestTax in LatestTaxes)
                    {
                        LatestTax.TaxType = UpdateTaxAcronym(LatestTax.Name, ref taxCodesInUse);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the remaining taxes keep the TaxType they arrived with, and
                // the caller goes on with them.
                VFDLogger.LogErrorMessage("Failed to update Tax acronym due to unexpected error");
                VFDLogger.HandleExceptions(ex);
            }
        }
        /// <summary>
        /// Returns the code for one tax name and records it in taxesInUse. Five names, compared
        /// without regard to case, always get a fixed code even if that code is already listed:
        /// "exempt" gives EXM, "no-rate" NR, "standardvatrate" EC, "zerorated" ZR and "non-vat"
        /// N/A.
        /// </summary>
        static private string UpdateTaxAcronym(string name, ref List<string> taxesInUse)
        {
            string acronym = string.Empty;

            if (!string.IsNullOrEmpty(name))
            {
                if (name.ToLower() == "exempt")
                {
                    acronym = "EXM";
                    taxesInUse.Add(acronym);
                    return acronym;
                }
                else if (name.ToLower() == "no-rate")
                {
                    acronym = "NR";
                    taxesInUse.Add(acronym);
                    return acronym;
                }
                else if (name.ToLower() == "standardvatrate")
                {
                    acronym = "EC";
                    taxesInUse.Add(acronym);
                    return acronym;
                }
                else if (name.ToLower() == "zerorated")
                {
                    acronym = "ZR";
                    taxesInUse.Add(acronym);
                    return acronym;
                }
                else if (name.ToLower() == "non-vat")
                {
                    acronym = "N/A";
                    taxesInUse.Add(acronym);
                    return acronym;
                }
                else
                {
                    // Any other name takes the first entry of bx not yet in taxesInUse, in the
                    // order bx yields them. If every entry is taken, or the name is null or empty,
                    // the initial acronym value is returned and nothing is recorded.
                    foreach (string availTax in bx)
                    {
                        if (!taxesInUse.Contains(availTax))
                        {
                            acronym = availTax;
                            taxesInUse.Add(acronym);
                            return acronym;
                        }
                    }
                }
            }
            return acronym;
        }

        #region Tax list Build

        /// <summary>
        /// Logic to Save the new Zimra Taxes to DB based on its save mode.
        /// All newly added distinct tax will be saved as 'Insert',
        /// already existing taxes are checked for conflicts to decide their save mode
        /// </summary>
        /// <param name="LatestTaxes">Zimra fetched Taxes from Taxpayer device</param>
        /// <param name="IsFirstDay">Mode, whether it is Registration or simply Config call</param>
        static public List<TaxTypeMaster> _GetFinalTaxes(List<TaxTypeMaster> LatestTaxes, bool IsFirstDay,
                        out List<string> TaxesNotInUse, out long nError)
        {
            // nError and TaxesNotInUse are assigned first so that every return path, including the
            // null ones, leaves them set. TaxesNotInUse is filled only on the first day.
            nError = 0;
            TaxesNotInUse = new List<string>();

            List<TaxTypeMaster> final_TaxTypeUpdateList = new List<TaxTypeMaster>();
            try
            {
                VFD.DBManager.ManageTaxTypeMaster mgrInst = new VFD.DBManager.ManageTaxTypeMaster();
                List<TaxTypeMaster> TaxesAlreadyExisting = mgrInst.GetTaxList(out nError);
                if (nError != 0)
                {
                    VFDLogger.LogErrorMessage("Tax fetching failed with error " + nError);
                    return null;
                }

                // Acronyms must be settled before matching, because incoming and stored taxes are
                // paired by TaxType below.
                UpdateAcronymForTax(ref LatestTaxes, ref TaxesAlreadyExisting);

                if (TaxesAlreadyExisting != null && TaxesAlreadyExisting.Count > 0)
                {
                    // IsFirstDay controls two things: whether stored taxes missing from the
                    // incoming list are reported, and, passed on as IsConfigCall, whether
                    // CheckIfTaxConflicts accepts a later start date that falls inside the stored
                    // range.
                    if (IsFirstDay)
                    {
                        TaxesNotInUse = ExtractUnwantedTaxes(LatestTaxes, TaxesAlreadyExisting);
                    }

                    foreach (TaxTypeMaster latestTax in LatestTaxes)
                    {
                        bool inserted = false;
                        TaxTypeMaster matchedTax = null;
                        foreach (TaxTypeMaster checkInserted in TaxesAlreadyExisting)
                        {
                            // Pairing uses an exact, case-sensitive TaxType comparison and takes
                            // the first stored match.
                            if ((checkInserted.TaxType == latestTax.TaxType))
                            {
                                inserted = true;
                                matchedTax = checkInserted;
                                break;
                            }
                        }

                        // A code that is not stored yet is always saved as a new Insert.
                        if (!inserted)
                        {
                            latestTax.TaxSaveMode = TaxSaveMode.Insert;
                            final_TaxTypeUpdateList.Add(latestTax);
                        }
                        else
                        {
                            bool isCurrentTaxActive = false;
                            // A true result from CheckIfTaxConflicts means the pair could be
                            // classified, and its outputs pick the mode. nError -494 gives
                            // InsertButCouldntUse with the stored tax kept in HistoryTax.
                            // Otherwise an active result gives Update and an inactive one gives
                            // InsertButDontUse.
                            if (CheckIfTaxConflicts(matchedTax, latestTax, IsFirstDay, out nError, out isCurrentTaxActive))
                            {
                                if (nError == -494)
                                {
                                    latestTax.TaxSaveMode = TaxSaveMode.InsertButCouldntUse;
                                    latestTax.HistoryTax = matchedTax;
                                    final_TaxTypeUpdateList.Add(latestTax);
                                    // Clearing -494 keeps it from reaching the caller as a failure
                                    // when this is the last tax processed.
                                    nError = 0;
                                }
                                else
                                {
                                    if (isCurrentTaxActive)
                                    {
                                        latestTax.TaxSaveMode = TaxSaveMode.Update;
                                    }
                                    else
                                    {
                                        latestTax.TaxSaveMode = TaxSaveMode.InsertButDontUse;
                                    }
                                    final_TaxTypeUpdateList.Add(latestTax);
                                }

                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Tax Conflict check failed for Taxtype " + latestTax.TaxType + " With error - " + nError);
                                // One failed pair ends the whole call: null is returned even if
                                // earlier taxes were already classified.
                                return null;
                            }
                        }
                    }
                }
                else
                {
                    // With nothing stored, every incoming tax is an Insert and no conflict check
                    // runs.
                    foreach (TaxTypeMaster TaxData in LatestTaxes)
                    {
                        TaxData.TaxSaveMode = TaxSaveMode.Insert;
                        final_TaxTypeUpdateList.Add(TaxData);
                    }
                }

            }
            catch (Exception ex)
            {
                // After an exception nError keeps its last value, which may still be 0; the null
                // result alone marks the failure.
                VFDLogger.HandleExceptions(ex);
                return null;
            }

            return final_TaxTypeUpdateList;
        }

        /// <summary>
        /// This function identifies if there is any conficts for Taxes based on P1, P2 and TaxRate
        /// </summary>
        static private bool CheckIfTaxConflicts(TaxTypeMaster TaxInDatabase, TaxTypeMaster InputZimraTax,
                bool IsConfigCall, out long nError, out bool IsCurrentTaxActive)
        {
            // Compares the stored tax (TaxInDatabase) with the incoming one, using the dates
            // parsed from P1 and P2 and, in some cases, the rate. True means the caller may save
            // the tax, and nError and IsCurrentTaxActive tell it how. False means the check
            // failed, with the reason code in nError when one is set.
            bool IsConflict = false;
            nError = 0;
            IsCurrentTaxActive = false;

            try
            {
                bool OldValidToAvailable = false;
                bool NewValidToAvailable = false;
                DateTime CurrentTime = DateTime.Now;
                DateTime? OldValidFrom = null;
                DateTime? OldValidTo = null;
                DateTime? NewValidFrom = null;
                DateTime? NewValidTo = null;

                #region Basic Tax conflict validation

                // An empty P2 means that side has no end date. A P2 that is present but cannot be
                // parsed fails with its own code: -488 for the stored tax, -491 for the incoming
                // one. Parsing uses DateTime.TryParse with the current culture.
                if (!string.IsNullOrEmpty(TaxInDatabase.P2))
                {
                    OldValidToAvailable = true;

                    DateTime ValidToTime;
                    if (!DateTime.TryParse(TaxInDatabase.P2, out ValidToTime))
                    {
                        nError = -488;
                        return IsConflict;
                    }
                    OldValidTo = ValidToTime;
                }

                if (!string.IsNullOrEmpty(InputZimraTax.P2))
                {
                    NewValidToAvailable = true;

                    DateTime ValidToTime;
                    if (!DateTime.TryParse(InputZimraTax.P2, out ValidToTime))
                    {
                        nError = -491;
                        return IsConflict;
                    }
                    NewValidTo = ValidToTime;
                }

                // Both sides need a start date. A missing stored P1 gives -473 and an unparseable
                // one -474; for the incoming tax, a missing P1 gives -492 and an unparseable one
                // -493.
                DateTime validFrom;
                if (!string.IsNullOrEmpty(TaxInDatabase.P1))
                {
                    if (!DateTime.TryParse(TaxInDatabase.P1, out validFrom))
                    {
                        nError = -474;
                        return IsConflict;
                    }
                    OldValidFrom = validFrom;
                }
                else
                {
                    //Invalid DB
                    nError = -473;
                    return IsConflict;
                }

                DateTime validfrom;
                if (!string.IsNullOrEmpty(InputZimraTax.P1))
                {
                    if (!DateTime.TryParse(InputZimraTax.P1, out validfrom))
                    {
                        nError = -493;
                        return IsConflict;
                    }
                    NewValidFrom = validfrom;
                }
                else //Invalid input so skip
                {
                    nError = -492;
                    return IsConflict;
                }
                #endregion

                // Here the incoming start is later than the stored start. If the stored tax has an
                // end date and the new start is after it, the result is -494. If the new start
                // falls inside the stored range, only a first-day call accepts it as -494, and
                // otherwise the result is -495. Example: stored 2020-01-01 to 2020-12-31 and
                // incoming from 2021-01-01 give -494, which the caller saves as
                // InsertButCouldntUse.
                if (NewValidFrom > OldValidFrom)
                {
                    if (OldValidToAvailable)
                    {
                        if (NewValidFrom > OldValidTo)
                        {
                            nError = -494;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else if (IsConfigCall)
                        {
                            nError = -494;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else
                        {
                            nError = -495;
                            VFDLogger.LogErrorMessage("Old Valid to " + OldValidTo.ToString());
                            VFDLogger.LogErrorMessage("New Valid Since " + NewValidFrom.ToString());
                            return IsConflict;
                        }
                    }
                    else
                    {
                        // With no stored end date, a first-day call or a start still in the future
                        // gives -494, and a start already reached on a later day is refused with
                        // -496.
                        if (IsConfigCall)
                        {
                            nError = -494;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else if (NewValidFrom > CurrentTime)
                        {
                            nError = -494;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else
                        {
                            nError = -496;
                            VFDLogger.LogErrorMessage("Existing Zimra ValidFrom " + NewValidFrom.ToString());
                            VFDLogger.LogErrorMessage("Input Zimra Current Time " + CurrentTime.ToString());
                            return IsConflict;
                        }
                    }
                }
                else if (NewValidFrom < OldValidFrom)
                {
                    // An incoming start earlier than the stored start is accepted only while it is
                    // still in the future, and it then counts as active, which leads to Update. A
                    // start already in the past gives -496.
                    if (NewValidFrom > CurrentTime)
                    {
                        IsCurrentTaxActive = true;
                        IsConflict = true;
                        return IsConflict;
                    }
                    else
                    {
                        nError = -496;
                        VFDLogger.LogErrorMessage("Existing Zimra ValidFrom " + NewValidFrom.ToString());
                        VFDLogger.LogErrorMessage("Input Zimra Current Time " + CurrentTime.ToString());
                        return IsConflict;
                    }
                }
                else
                {
                    // For equal start dates the end dates decide. If only the stored tax has an
                    // end date, the pair is accepted as active (Update). If neither has one, it is
                    // accepted as inactive, which the caller saves as InsertButDontUse.
                    if (NewValidToAvailable)
                    {
                        if (OldValidToAvailable)
                        {
                            // Both end dates are present. A later incoming end that is still in
                            // the future is accepted as active if the rates match, and gives -498
                            // if they don't. An earlier incoming end still in the future is
                            // accepted as inactive under the same rate rule. An end already passed
                            // gives -497, and equal end dates are accepted as inactive without
                            // comparing rates.
                            if (NewValidTo > OldValidTo)
                            {
                                if (NewValidTo > CurrentTime)
                                {
                                    if (!AreThisMatchingTaxes(InputZimraTax.TaxRate, TaxInDatabase.TaxRate))
                                    {
                                        nError = -498;
                                        return IsConflict;
                                    }

                                    IsCurrentTaxActive = true;
                                    IsConflict = true;
                                    return IsConflict;
                                }
                                else
                                {
                                    nError = -497;
                                    VFDLogger.LogErrorMessage("New Valid to " + NewValidTo.ToString());
                                    VFDLogger.LogErrorMessage("Input Zimra Current Time " + CurrentTime.ToString());
                                    return IsConflict;
                                }
                            }
                            else if (NewValidTo < OldValidTo)
                            {
                                if (NewValidTo > CurrentTime)
                                {
                                    if (!AreThisMatchingTaxes(InputZimraTax.TaxRate, TaxInDatabase.TaxRate))
                                    {
                                        nError = -498;
                                        return IsConflict;
                                    }

                                    IsConflict = true;
                                    return IsConflict;
                                }
                                else
                                {
                                    nError = -497;
                                    VFDLogger.LogErrorMessage("New Valid to " + NewValidTo.ToString());
                                    VFDLogger.LogErrorMessage("Input Zimra Current Time " + CurrentTime.ToString());
                                    return IsConflict;
                                }
                            }
                            else
                            {
                                IsConflict = true;
                                return IsConflict;
                            }
                        }
                        else if (OldValidFrom > CurrentTime)
                        {
                            // Only the incoming tax has an end date. If the stored start is still
                            // in the future, the pair is active with no rate check. Otherwise the
                            // new end must not have passed (>= now), else -497, and the rates must
                            // match, else -498.
                            IsCurrentTaxActive = true;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else if (NewValidTo >= CurrentTime)
                        {
                            if (!AreThisMatchingTaxes(InputZimraTax.TaxRate, TaxInDatabase.TaxRate))
                            {
                                nError = -498;
                                return IsConflict;
                            }

                            IsCurrentTaxActive = true;
                            IsConflict = true;
                            return IsConflict;
                        }
                        else
                        {
                            nError = -497;
                            return IsConflict;
                        }
                    }
                    else if (OldValidToAvailable)
                    {
                        IsCurrentTaxActive = true;
                    }
                }
                // Reached only by the equal-start cases that did not return above.
                IsConflict = true;
            }
            catch (Exception ex)
            {
                // An exception is logged and false is returned, with nError left as it was,
                // possibly 0.
                VFDLogger.HandleExceptions(ex);
            }

            return IsConflict;
        }

        /// <summary>
        /// Exact decimal equality, so 15 and 15.00 match, while 15 and 14.99 lead to -498 in the
        /// caller.
        /// </summary>
        static private bool AreThisMatchingTaxes(decimal TaxRate1, decimal TaxRate2)
        {
            if (TaxRate1 == TaxRate2)
            {
                return true;
            }
            return false;
        }
        #endregion Tax list Build

        #region Certificate Save and Recover

        /// <summary>
        /// Writes the certificate and private key as text to Certificate.txt and PrivateKey.txt in
        /// a folder named after BusinessTIN under the driver directory; TestSign reads the same
        /// layout. Returns true only when both files were written, and on any failure returns false
        /// with the exception message in ErrMsg.
        /// </summary>
        static public bool SaveCertificate(string BusinessTIN, string Certificate, string PrivateKey, out string ErrMsg)
        {
            bool Success = false;
            ErrMsg = string.Empty;
            try
            {
                string driverPath = new DriverAFileConfiguration().DirPathDrvA;
                // File.CreateText does not create folders, so the BusinessTIN folder must already
                // exist; otherwise a DirectoryNotFoundException ends up in the catch block below.
                string CertPath = Path.Combine(driverPath, BusinessTIN);
                
                string DevCertPath = Path.Combine(CertPath, "Certificate.txt");
                string DevKeyPath = Path.Combine(CertPath, "PrivateKey.txt");

                // Existing files are removed first, so each save replaces them fully; WriteLine
                // adds a line break after the text.
                if (File.Exists(DevCertPath))
                {
                    File.Delete(DevCertPath);
                }
                using (StreamWriter writetext = File.CreateText(DevCertPath))
                {
                    writetext.WriteLine(Certificate);
                }
                if (File.Exists(DevKeyPath))
                {
                    File.Delete(DevKeyPath);
                }
                using (StreamWriter writetext = File.CreateText(DevKeyPath))
                {
                    writetext.WriteLine(PrivateKey);
                }
                Success = true;
            }
            catch (Exception ex)
            {
                // If the certificate file was already written and the key file then failed, the
                // new certificate stays on disk while false is returned.
                ErrMsg = "Failed to save certificate with unhandle exception - " + ex.Message;
                VFDLogger.LogErrorMessage("Certificate " + Certificate);
                VFDLogger.HandleExceptions(ex);
            }
            return Success;
        }
    #endregion Certificate Save and Recover


        /// <summary>
        /// Builds a one-line cash receipt of 25 USD under tax id 513 (Exempt, 0%) and signs it. It
        /// then passes the resulting hash, QR URL and signature back through
        /// AuthoriseOfflineSignedReceipt.
        /// </summary>
        public static bool TestSign()
        {
            bool Success = false;
            CapturedData data = new CapturedData();
            data.ReceiptType = ReceiptIdentifier.FiscalInvoice;
            data.InvoiceItems = new InvoiceItemData[1];
            data.InvoiceItems[0] = new InvoiceItemData();
            data.InvoiceItems[0].Amount = 25;
            data.InvoiceItems[0].ItemDesc = "CocaCola";
            data.InvoiceItems[0].ItemPrice = 25;
            data.InvoiceItems[0].ItemQuantity = 1;
            data.InvoiceItems[0].ItemTaxRate = 0;
            data.InvoiceItems[0].LineNo = 1;
            // Tax id 513 matches the Taxes entry below and the sample tax in TestZimraTaxData.
            // Amount, price and TaxNet are all 25, so the line, tax and payment figures agree with
            // Total.
            data.InvoiceItems[0].TaxID = "513";
            data.InvoiceItems[0].Type = 0;
            data.Taxes = new TaxData[1];
            data.Taxes[0] = new TaxData();
            data.Taxes[0].TaxID = "513";
            data.Taxes[0].TaxName = "Exempt";
            data.Taxes[0].TaxNet = 25;
            data.Taxes[0].TaxPercent = 0;
            data.Taxes[0].TaxValue = 0;
            data.PaymentDetails = new List<PaymentDetails>();
            PaymentDetails payment = new PaymentDetails();
            payment.Amount = 25;
            payment.Mode = PaymentMode.CASH;
            data.PaymentDetails.Add(payment);

            SignRequestParams param = new SignRequestParams();
            ZimraRequestParameter zimraAreqst = new ZimraRequestParameter();
            zimraAreqst.DeviceId = 107;
            zimraAreqst.DeviceModelName = "Server";
            zimraAreqst.DeviceModelVersion = "v1";
            // The certificate and key come from the same per-TIN layout that SaveCertificate
            // writes, here the folder "1000000002", so that folder must already hold both files.
            string driverPath = new DriverAFileConfiguration().DirPathDrvA;
            string CertPath = Path.Combine(driverPath, "1000000002");
            string DevCertPath = Path.Combine(CertPath, "Certificate.txt");
            string DevKeyPath = Path.Combine(CertPath, "PrivateKey.txt");
            zimraAreqst.CertPath = DevCertPath;
            zimraAreqst.KeyPath = DevKeyPath;
            param.AddtionalRequestParamerters = zimraAreqst;
            param.IsPriceTaxincluding = "0";
            data.Currency = "USD";
            data.DC = 1;
            data.GC = 16;
            data.InvoiceNumber = "invoice_GJM342";
            data.Customer = null;
            data.InvoiceDate = DateTime.Now;
            data.Total = 25;
            ProxyProperties proxyprop = new ProxyProperties();
            List<LogData> method_log_infos = new List<LogData>();
            // The Sign instance gets a fixed log folder path and is reused for both calls below.
            Sign signinstance = new Sign("C:\\VFDLog\\xml_signlib\\");
            SignInvoiceMessageResponse res = signinstance.GetSignature(data, param, proxyprop, false, false, out method_log_infos);

            // The first response supplies Hash, QrURL and SigNatureString, which become the
            // offline properties for the authorisation call.
            OfflineSignProperties offlineData = new OfflineSignProperties();
            offlineData.Hash = res.Hash;
            offlineData.QRC = res.QrURL;
            offlineData.Signature = res.SigNatureString;

            res = signinstance.AuthoriseOfflineSignedReceipt(data, param, offlineData, proxyprop, out method_log_infos);

            return Success;
        }
    }
}
