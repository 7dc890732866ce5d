/*
 * Types the activation, ZIMRA operation and error-report forms name that are not in the tree:
 * DialogButtons (the ZimraOperations job a button chose), ActivationInfo (the saved business a
 * BlueBox update prefills), the message classes whose texts are missing (a message shows its own
 * name, as in UiKeys.cs), the Z report's print name and the driver-meta keys of ZimraOperations.
 */
public enum DialogButtons
{
    /// <summary>
    /// Members take 0 to 9 in declaration order, with None as 0 and Fday as 9. None is also what an
    /// unassigned DialogButtons field holds. Adding a member anywhere but the end shifts the value
    /// of every member after it, so code that keeps these as numbers would then read a different
    /// job.
    /// </summary>
    None,
    OpenDay,
    CloseDay,
    IssueCertificate,
    PingDevice,
    UploadReceipt,
    XZReport,
    GetStatus,
    GetConfig,
    /// <summary>
    /// Fday is 9, the last value; a new job added after it takes 10 and leaves all existing values
    /// unchanged.
    /// </summary>
    Fday
}

/// <summary>
/// A plain holder with public fields and no constructor or checks. Each field stays null until a
/// caller assigns it, so code that prefills from it must expect null for anything that was not set.
/// </summary>
public class ActivationInfo
{
    /// <summary>
    /// The three strings are independent: nothing here ties the TIN to the name or address or
    /// checks its format.
    /// </summary>
    public string businessName;
    public string businessTin;
    public string businessAddr;
}

/// <summary>
/// Every constant here comes from nameof, so its value is exactly its own identifier; for example,
/// DbError holds "DbError". Renaming a member therefore changes the string it carries, and any text
/// looked up by that string would no longer be found. Because they are const, the values are copied
/// into each calling assembly when it is compiled, so a change reaches only callers that are
/// rebuilt.
/// </summary>
public static class UiMessages
{
    public const string DbError = nameof(DbError);
    /// <summary>
    /// The identifier is the value character for character, so it must stay exactly as written for
    /// the string to stay the same.
    /// </summary>
    public const string DeviceReponce_Failed = nameof(DeviceReponce_Failed);
    public const string DeviceSerialNo = nameof(DeviceSerialNo);
    public const string Error = nameof(Error);
    public const string Fiscaldriver_revice_batch_size_ERR = nameof(Fiscaldriver_revice_batch_size_ERR);
    public const string GetConfigWarning = nameof(GetConfigWarning);
    public const string Info = nameof(Info);
    public const string Offline_mode_Error = nameof(Offline_mode_Error);
    public const string OpenDay_Failed_VFD = nameof(OpenDay_Failed_VFD);
    public const string OpenDay_Successfull = nameof(OpenDay_Successfull);
    /// <summary>
    /// UIConstants.Print_Z_Report holds this value lower-cased as a separate literal,
    /// "printing_reprint_copy". Renaming this member changes this value but not that literal, so
    /// the two must be kept in step by hand.
    /// </summary>
    public const string Printing_Reprint_copy = nameof(Printing_Reprint_copy);
    public const string Rw_CloseDayOperationPrompt = nameof(Rw_CloseDayOperationPrompt);
    public const string Rw_CloseDayOperationWarning = nameof(Rw_CloseDayOperationWarning);
    public const string Rw_CloseDayStatusNotUpdated = nameof(Rw_CloseDayStatusNotUpdated);
    public const string Rw_CloseDayUpdateStatusFailed = nameof(Rw_CloseDayUpdateStatusFailed);
    public const string Rw_CloseDay_NotAllowed = nameof(Rw_CloseDay_NotAllowed);
    public const string Rw_DayAlreadyCompleted = nameof(Rw_DayAlreadyCompleted);
    public const string Rw_DayClosedSuccessfully = nameof(Rw_DayClosedSuccessfully);
    public const string Rw_DeviceModeNA = nameof(Rw_DeviceModeNA);
    public const string Rw_DeviceModeOffline = nameof(Rw_DeviceModeOffline);
    public const string Rw_DeviceModeOnline = nameof(Rw_DeviceModeOnline);
    public const string Rw_ErrorWhileSettingOffline = nameof(Rw_ErrorWhileSettingOffline);
    public const string Rw_FiscalDayCloseFailed = nameof(Rw_FiscalDayCloseFailed);
    public const string Rw_FiscalDayClosed = nameof(Rw_FiscalDayClosed);
    public const string Rw_FiscalDayClosingStatus = nameof(Rw_FiscalDayClosingStatus);
    public const string Rw_FiscalDayOpenedStatus = nameof(Rw_FiscalDayOpenedStatus);
    public const string Rw_FiscalDayOpeningStatus = nameof(Rw_FiscalDayOpeningStatus);
    public const string Rw_InvoiceUploadFailed = nameof(Rw_InvoiceUploadFailed);
    public const string Rw_InvoiceUploadSuccess = nameof(Rw_InvoiceUploadSuccess);
    public const string Rw_IssueCertListRequest = nameof(Rw_IssueCertListRequest);
    public const string Rw_JsonReadFailed = nameof(Rw_JsonReadFailed);
    public const string Rw_KeepdDLocalStatus = nameof(Rw_KeepdDLocalStatus);
    public const string Rw_LN_ErrorWhileOpeningDay = nameof(Rw_LN_ErrorWhileOpeningDay);
    public const string Rw_LN_ErrorWhileOpeningDay_title = nameof(Rw_LN_ErrorWhileOpeningDay_title);
    public const string Rw_LN_ErrorWhileSettingOfflinePrefix = nameof(Rw_LN_ErrorWhileSettingOfflinePrefix);
    public const string Rw_LN_VFDOpenLocallySuccessful = nameof(Rw_LN_VFDOpenLocallySuccessful);
    public const string Rw_LocalDayLimitReached = nameof(Rw_LocalDayLimitReached);
    public const string Rw_NoConfigDataFound = nameof(Rw_NoConfigDataFound);
    public const string Rw_NoRecordsFound = nameof(Rw_NoRecordsFound);
    /// <summary>
    /// The trailing 99 is part of the identifier and therefore of the value, which is
    /// "Rw_OfflineMode_99".
    /// </summary>
    public const string Rw_OfflineMode_99 = nameof(Rw_OfflineMode_99);
    public const string Rw_OpenDayNotAllowed = nameof(Rw_OpenDayNotAllowed);
    public const string Rw_OpenDevModeOFFline = nameof(Rw_OpenDevModeOFFline);
    public const string Rw_OpenLocalDayPrompt = nameof(Rw_OpenLocalDayPrompt);
    public const string Rw_OpenLocalDayPrompt_Title = nameof(Rw_OpenLocalDayPrompt_Title);
    public const string Rw_OpreationFieldDbNotInit = nameof(Rw_OpreationFieldDbNotInit);
    public const string Rw_Unrecorded = nameof(Rw_Unrecorded);
    public const string Rw_VFDConfigCopied = nameof(Rw_VFDConfigCopied);
    public const string Rw_VFDLocalDayOpenedError = nameof(Rw_VFDLocalDayOpenedError);
    public const string Rw_VFDStatusClosed = nameof(Rw_VFDStatusClosed);
    public const string Rw_XReport = nameof(Rw_XReport);
    public const string Rw_ZReport = nameof(Rw_ZReport);
    public const string VFD_vTitle = nameof(VFD_vTitle);
    public const string Voucher_wrn = nameof(Voucher_wrn);
    public const string WarningMessage = nameof(WarningMessage);
    public const string Zimra_Dialog_NotificationLabel = nameof(Zimra_Dialog_NotificationLabel);
}

/// <summary>
/// Follows the same nameof rule as UiMessages, so each value equals its identifier; for example,
/// ZimraCloseButtonText holds "ZimraCloseButtonText". A member with the same name in another of
/// these classes would carry the same string, and only the class prefix at the call site would tell
/// them apart.
/// </summary>
public static class StringConstants
{
    public const string HttpsCertificate = nameof(HttpsCertificate);
    public const string InformationUnableToProcess = nameof(InformationUnableToProcess);
    public const string ZimraActivateButtonText = nameof(ZimraActivateButtonText);
    public const string ZimraActivationHeader = nameof(ZimraActivationHeader);
    public const string ZimraActivationTitle = nameof(ZimraActivationTitle);
    public const string ZimraClienRegistrationErrorCaption = nameof(ZimraClienRegistrationErrorCaption);
    public const string ZimraClientBusinessTinLabel = nameof(ZimraClientBusinessTinLabel);
    public const string ZimraClientBusinessTinRequired = nameof(ZimraClientBusinessTinRequired);
    public const string ZimraClientDeviceIdRequired = nameof(ZimraClientDeviceIdRequired);
    public const string ZimraClientDeviceSerialNumberRequired = nameof(ZimraClientDeviceSerialNumberRequired);
    public const string ZimraClientEmailIdLabel = nameof(ZimraClientEmailIdLabel);
    public const string ZimraClientEmailIdRequired = nameof(ZimraClientEmailIdRequired);
    public const string ZimraClientException = nameof(ZimraClientException);
    public const string ZimraClientHttpsSaveError = nameof(ZimraClientHttpsSaveError);
    public const string ZimraClientHttpsSaveErrorErrorCode = nameof(ZimraClientHttpsSaveErrorErrorCode);
    public const string ZimraClientNameLabel = nameof(ZimraClientNameLabel);
    public const string ZimraClientNameRequired = nameof(ZimraClientNameRequired);
    public const string ZimraClientPhoneNumberHint = nameof(ZimraClientPhoneNumberHint);
    public const string ZimraClientPhoneNumberLabel = nameof(ZimraClientPhoneNumberLabel);
    public const string ZimraClientRegistrationBuisnessDirectoryCreateError = nameof(ZimraClientRegistrationBuisnessDirectoryCreateError);
    public const string ZimraClientRegistrationPrivateKeySaveError = nameof(ZimraClientRegistrationPrivateKeySaveError);
    public const string ZimraClientRegistrationPrivateKeySaveErrorErrorCode = nameof(ZimraClientRegistrationPrivateKeySaveErrorErrorCode);
    public const string ZimraClientRegistrationServerCertificateSaveError = nameof(ZimraClientRegistrationServerCertificateSaveError);
    public const string ZimraClientRegistrationServerCertificateSaveErrorErrorCode = nameof(ZimraClientRegistrationServerCertificateSaveErrorErrorCode);
    public const string ZimraClientRegistrationSuccess = nameof(ZimraClientRegistrationSuccess);
    public const string ZimraClientVerificationCodeInCorrect = nameof(ZimraClientVerificationCodeInCorrect);
    public const string ZimraClientVerificationCodeRequired = nameof(ZimraClientVerificationCodeRequired);
    public const string ZimraCloseButtonText = nameof(ZimraCloseButtonText);
    public const string ZimraDeviceIdLabel = nameof(ZimraDeviceIdLabel);
    public const string ZimraDeviceSerialNumberLabel = nameof(ZimraDeviceSerialNumberLabel);
    public const string ZimraVerificationCodeLabel = nameof(ZimraVerificationCodeLabel);
}

/// <summary>
/// Printing.TryPrintReport takes the Z report by the lower-cased name ZimraOperations prints it
/// under (UiMessages.Printing_Reprint_copy).
/// </summary>
public static class UIConstants
{
    /// <summary>
    /// This is a literal rather than a nameof value, so it is the one key in this file that does
    /// not follow a rename. It equals UiMessages.Printing_Reprint_copy only after lower-casing, so
    /// a case-sensitive comparison with that constant's value does not match.
    /// </summary>
    public const string Print_Z_Report = "printing_reprint_copy";
}

/// <summary>
/// Driver meta keys and the value of the offline flag that ZimraOperations reads and sets.
/// </summary>
public static class DriverBaseConfigProperty
{
    /// <summary>
    /// Key names equal their identifiers, so is_offline holds "is_offline". The same identifier in
    /// DriverBaseConfigValue holds "1" instead, and only the class name at the call site decides
    /// whether the key or the value is used.
    /// </summary>
    public const string is_offline = nameof(is_offline);
    public const string log_level_id = nameof(log_level_id);
    public const string vat_number_id = nameof(vat_number_id);
    public const string vfd_mode = nameof(vfd_mode);
}

/// <summary>
/// Holds values for the meta keys, not keys; only the offline flag has one here.
/// </summary>
public static class DriverBaseConfigValue
{
    /// <summary>
    /// The offline flag is the text "1", not a number; any other text, or a null from a missing
    /// key, is not this value.
    /// </summary>
    public const string is_offline = "1";
}

namespace Torvemex.VFDBox
{
    public static partial class Resources
    {
        /// <summary>
        /// Resources is partial, so other declarations of the class may add members to it;
        /// declaring one of these names again in another part is a compile error. Each value here
        /// again equals its identifier.
        /// </summary>
        public const string BusinessDirectoryCreationErrorCaption = nameof(BusinessDirectoryCreationErrorCaption);
        public const string BusinessTINCheckErrorException = nameof(BusinessTINCheckErrorException);
        public const string BusinessTINCheckTotActivatedVFDError = nameof(BusinessTINCheckTotActivatedVFDError);
        public const string CannotChangeActivationDetails = nameof(CannotChangeActivationDetails);
        public const string ConfigurationErrDeviceIPMandatory = nameof(ConfigurationErrDeviceIPMandatory);
        public const string ConfigurationErrDevicePortMandatory = nameof(ConfigurationErrDevicePortMandatory);
        public const string ConfigurationErrLocalServIPMandatory = nameof(ConfigurationErrLocalServIPMandatory);
        public const string ConfigurationErrLocalServPortMandatory = nameof(ConfigurationErrLocalServPortMandatory);
        public const string DefaultBusinessDirectoryCreationError = nameof(DefaultBusinessDirectoryCreationError);
        public const string DeviceConnectionError = nameof(DeviceConnectionError);
        public const string ErrorDeviceSerialPortNotSelected = nameof(ErrorDeviceSerialPortNotSelected);
        public const string ErrorRegisteringBusiness = nameof(ErrorRegisteringBusiness);
        public const string RequestUserConfirmationDeviceIPPort = nameof(RequestUserConfirmationDeviceIPPort);
        public const string RequestUserConfirmationToGetFeedback = nameof(RequestUserConfirmationToGetFeedback);
        public const string RequestUserConfirmationToGetFeedbackCaption = nameof(RequestUserConfirmationToGetFeedbackCaption);
        public const string SuccessRegisterCompany = nameof(SuccessRegisterCompany);
        public const string UnableToReadXMLSettings = nameof(UnableToReadXMLSettings);
        public const string ValidationErrBusinessAddressEmptyTxt = nameof(ValidationErrBusinessAddressEmptyTxt);
        public const string ValidationErrBusinessEmailEmptyTxt = nameof(ValidationErrBusinessEmailEmptyTxt);
        public const string ValidationErrBusinessNameEmptyTxt = nameof(ValidationErrBusinessNameEmptyTxt);
        public const string ValidationErrBusinessTinEmptyTxt = nameof(ValidationErrBusinessTinEmptyTxt);
        public const string ValidationErrBusinessTinFormat = nameof(ValidationErrBusinessTinFormat);
        public const string ValidationErrorBusinessReRegistration = nameof(ValidationErrorBusinessReRegistration);
        public const string ValidationErrorBusinessReRegistrationFeedbackInternet = nameof(ValidationErrorBusinessReRegistrationFeedbackInternet);
        public const string ValidationErrorBusinessTINExist = nameof(ValidationErrorBusinessTINExist);
        public const string ValidationErrorCATCHBusinessTINFormat = nameof(ValidationErrorCATCHBusinessTINFormat);
    }
}
