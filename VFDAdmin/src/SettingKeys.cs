    /// <summary>
    /// Seven public static string fields hold user-facing captions, such as timeout and month
    /// labels and button texts, and can be read without an instance.
    /// </summary>
    public sealed class SettingKeys
    {
        public static string DefaultKey = "Inventory Timeout (days)";
        public static string FirstSettingName = "Receipts Timeout (Months)";
        public static string SecondSettingName = "Apply";
        public static string ThirdSettingName = "Timeout";
        public static string FourthSettingName = "Count: ";
        public static string FifthSettingName = "Populate";
        public static string SixthSettingName = "Receipt Sync Duration(Months)";
    }
