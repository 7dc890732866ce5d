/*
 * Keys and message names of the admin UI whose texts are not in the tree: ResourceKey (the
 * MessageTextMap slots 0..15 in the order MessageTextMap fills them, then the other keys the forms
 * name), MessageSeverity (both spellings the forms use), the pager moves, and the message classes
 * Messages and Resources. A message whose text is missing shows its own name.
 */
public enum ResourceKey
{
    _Message_Yes = 0,
    _Message_No = 1,
    _NumericDispBox_Confirm = 2,
    _MessageBox_Ok = 3,
    _NumericDispBox_Cancel = 4,
    _MessageBox_SystemError = 5,
    _NumericDispBox_Back = 6,
    _MessageBox_Warning = 7,
    _MessageBox_Information = 8,
    _MessageBox_Exception = 9,
    _Message_StartUpFail = 10,
    _Message_OperateSucc = 11,
    _Message_OperateFail = 12,
    _Message_NoData = 13,
    _Message_CommodityRequire = 14,
    _Reserved15 = 15,
    AppCaption,
    ApplicationTitle,
    CouldNotOpen,
    CreateNewSaveFilePickTitle,
    DeleteFailed,
    DeleteModelTitle,
    DeleteSucceeded,
    ErrorFileExists,
    ErrorModelNotLoaded,
    GuiError,
    ModelInUse,
    ModelNotAvailable,
    NoModelLoaded,
    RetryMsg,
    SaveChangesQuestion,
    SaveError,
    SuccessNewModelCreated,
    ValidationErrorTitle
}

public enum MessageSeverity
{
    OK,
    ERROR,
    WARNING,
    QUESTION,
    EXCEPTION,
    Error = ERROR,
    Warning = WARNING,
    Question = QUESTION
}

public enum PageMove
{
    First,
    Previous,
    Next,
    Last
}

public enum PageNavigation
{
    First,
    Previous,
    Next,
    Last
}

public static class Messages
{
    public const string EnterNumeric = nameof(EnterNumeric);
    public const string InvalidMonths = nameof(InvalidMonths);
    public const string InvalidTaxType = nameof(InvalidTaxType);
    public const string InvalidTimeout = nameof(InvalidTimeout);
    public const string InvalidToken = nameof(InvalidToken);
    public const string Success = nameof(Success);
    public const string SyncedMonthsInfoError = nameof(SyncedMonthsInfoError);
    public const string TaxForTokenError = nameof(TaxForTokenError);
    public const string TaxForTokenSuccess = nameof(TaxForTokenSuccess);
    public const string TimeoutInfoError = nameof(TimeoutInfoError);

    public static string Translate(MessageId id)
    {
        return id.ToString();
    }
}

public enum MessageId
{
    Error,
    TwcProblemGet
}

namespace Torvemex.VFDBox
{
    public static partial class Resources
    {
        public const string lb_shouldEnterMasterHSN = nameof(lb_shouldEnterMasterHSN);
        public const string lb_err_onCur = nameof(lb_err_onCur);
        public const string lb_offlineInv = nameof(lb_offlineInv);
        public const string lb_TestModeSale = nameof(lb_TestModeSale);
        public const string lb_onlineInv = nameof(lb_onlineInv);
    }
}
