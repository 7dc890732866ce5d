/*
 * Records a firmware version name together with its change and activation dates.
 */
namespace Torvemex.VFDBox.Common
{
    using System;

    /// <summary>
    /// This is a struct, so assigning it to a variable copies it. Edit an array element in place,
    /// for example changes[i].VersionName = v, rather than a local copy. Dates that are never set
    /// stay at DateTime.MinValue.
    /// </summary>
    public struct FirmwareHistory
    {
        private DateTime activationDate;
        private DateTime changeDate;
        private string versionName;

        public string VersionName
        {
            get { return  versionName;  }
            set {  versionName = value;  }
        }


        public DateTime ChangeDate
        {
            get { return  changeDate;  }
            set {  changeDate = value;  }
        }



        public DateTime ActivationDate
        {
            get { return  activationDate;  }
            set {  activationDate = value;  }
        }
    }
}
