/*
 * Holds plain data objects with no behaviour of their own: ServerCommands keeps one command row
 * with its identifiers, text fields, nine free parameters, status numbers and an icon, and
 * SessionVariables keeps a key array and two strings for a session. Every property reads or writes
 * its private field directly, with no checks, conversion or events, so any value a caller stores,
 * including null, comes back unchanged. Until set, strings and the Bitmap are null, the numeric
 * fields are 0 and IsProcessingRequired is false.
 */
namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class defining all commands coming from Server
    /// </summary>
    public class ServerCommands
    {
        #region Properties

        /// <summary>
        /// Id is a long that a new instance reports as 0, so 0 alone cannot tell an unset row from
        /// one whose Id really is 0.
        /// </summary>
        public long Id
        {
            set
            {
                _id = value;
            }

            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Date, LogDate and ParsedDate are all kept as plain strings; nothing here parses or
        /// checks their format, so any format rule belongs to the code that fills or reads them.
        /// </summary>
        public string Date
        {
            set
            {
                _date = value;
            }

            get
            {
                return _date;
            }
        }

        public string RegId
        {
            set
            {
                _regId = value;
            }

            get
            {
                return _regId;
            }
        }

        public string CommandId
        {
            set
            {
                _commandId = value;
            }
            get
            {
                return _commandId;
            }
        }

        public string Command
        {
            set
            {
                _command = value;
            }

            get
            {
                return _command;
            }
        }

        public string CommandType
        {
            set
            {
                _commandType = value;
            }

            get
            {
                return _commandType;
            }
        }

        /// <summary>
        /// Param1 to Param9 are nine untyped string slots with identical accessors; this class
        /// gives none of them a meaning, so which parameter a command uses is decided by the code
        /// that fills and reads them.
        /// </summary>
        public string Param1
        {
            set
            {
                _param1 = value;
            }

            get
            {
                return _param1;
            }
        }

        public string Param2
        {
            set
            {
                _param2 = value;
            }

            get
            {
                return _param2;
            }
        }

        public string Param3
        {
            set
            {
                _param3 = value;
            }

            get
            {
                return _param3;
            }
        }

        public string Param4
        {
            set
            {
                _param4 = value;
            }

            get
            {
                return _param4;
            }
        }

        public string Param5
        {
            set
            {
                _param5 = value;
            }

            get
            {
                return _param5;
            }
        }

        public string Param6
        {
            set
            {
                _param6 = value;
            }

            get
            {
                return _param6;
            }
        }

        public string Param7
        {
            set
            {
                _param7 = value;
            }

            get
            {
                return _param7;
            }
        }

        public string Param8
        {
            set
            {
                _param8 = value;
            }

            get
            {
                return _param8;
            }
        }

        public string Param9
        {
            set
            {
                _param9 = value;
            }

            get
            {
                return _param9;
            }
        }

        public string LogDate
        {
            set
            {
                _logDate = value;
            }

            get
            {
                return _logDate;
            }
        }

        /// <summary>
        /// Status, ErrorCode and IsProcessed are plain ints with no range checks; IsProcessed is an
        /// int rather than a bool, so any number assigned to it, not just 0 or 1, is kept as given.
        /// </summary>
        public int Status
        {
            set
            {
                _status = value;
            }

            get
            {
                return _status;
            }
        }

        public string MsgToken
        {
            set
            {
                _msgToken = value;
            }

            get
            {
                return _msgToken;
            }
        }

        public int ErrorCode
        {
            set
            {
                _errorCode = value;
            }

            get
            {
                return _errorCode;
            }
        }

        public int IsProcessed
        {
            set
            {
                this._isProcessed = value;
            }

            get
            {
                return _isProcessed;
            }
        }

        /// <summary>
        /// AckIcon keeps the exact Bitmap reference assigned; the class never creates, copies or
        /// disposes it, so the bitmap's lifetime stays with the code that supplies it.
        /// </summary>
        public System.Drawing.Bitmap AckIcon
        {
            set
            {
                _ackIcon = value;
            }

            get
            {
                return _ackIcon;
            }
        }

        public string ParsedDate
        {
            set
            {
                _parsedDate = value;
            }
            get
            {
                return _parsedDate;
            }
        }

        /// <summary>
        /// IsProcessingRequired is a separate bool from the IsProcessed int; nothing here keeps the
        /// two in step, so setting one leaves the other as it was.
        /// </summary>
        public bool IsProcessingRequired
        {
            set
            {
                _isProcessingRequired = value;
            }
            get
            {
                return _isProcessingRequired;
            }
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Backing fields for the properties above; their language defaults are what a freshly
        /// created command reports.
        /// </summary>
        private long _id;
        private string _date;
        private string _regId;
        private string _commandId;
        private string _command;
        private string _commandType;
        private string _param1;
        private string _param2;
        private string _param3;
        private string _param4;
        private string _param5;
        private string _param6;
        private string _param7;
        private string _param8;
        private string _param9;
        private string _logDate;
        private int _status;
        private string _msgToken;
        private int _errorCode;
        private int _isProcessed;
        private System.Drawing.Bitmap _ackIcon;
        private string _parsedDate;
        private bool _isProcessingRequired;
        #endregion
    }

    /// <summary>
    /// Groups a key array with two strings for one session; like ServerCommands it only stores and
    /// returns values.
    /// </summary>
    public class SessionVariables
    {
        #region Member Variables
        private byte[] _skey;
        private string _serverKey;
        private string _AuthToken;
        #endregion

        #region Properties
        /// <summary>
        /// The setter stores the array reference, not a copy, and the getter returns that same
        /// array, so bytes a caller changes in the returned array change the stored key too.
        /// </summary>
        public byte[] SKey
        {
            set
            {
                _skey = value;
            }
            get
            {
                return _skey;
            }
        }

        public string ServerKey
        {
            set
            {
                _serverKey = value;
            }
            get
            {
                return _serverKey;
            }
        }

        public string AuthToken
        {
            set
            {
                _AuthToken = value;
            }
            get
            {
                return _AuthToken;
            }
        }
        #endregion
    }
}
