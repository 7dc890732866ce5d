/*
 * Describes one command record: a registration id, a command id, command and type, nine positional
 * string parameters, two dates kept as text, a numeric status, a message token and a client-side
 * processing flag. Every member is a plain property over a private field, so Newtonsoft.Json reads
 * and writes it under the property name, and absent values fall back to null, zero or false.
 * VFDMessageACK carries matching token, registration id and command id fields, and
 * VFDMessageRespose returns these records in an array.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessage
    {
        /// <summary>
        /// Date and LogDate are strings, not DateTime, so no format is enforced when they are set
        /// or serialized; callers parse them if they need a date.
        /// </summary>
        private string _date;
        private string _regId;
        private string _cmdid;
        private string _cmd;
        private string _cmdtype;
        private string _para1;
        private string _para2;
        private string _para3;
        private string _para4;
        private string _para5;
        private string _para6;
        private string _para7;
        private string _para8;
        private string _para9;
        private string _logdate;
        /// <summary>
        /// Backs Status; the integer codes it holds are not given any meaning in this class, and
        /// zero is also what an omitted value yields.
        /// </summary>
        private int _cmdst;
        private string _msgtoken;
        /// <summary>
        /// Backs IsProcessingRequiredAtClient; false unless a reply or caller sets it.
        /// </summary>
        private bool _isprocessingrequiredatclient;
        public VFDMessage()
        {
        }

        public string Date
        {
            get
            {
                return _date;
            }

            set
            {
                _date = value;
            }
        }

        public string RegId
        {
            get
            {
                return _regId;
            }

            set
            {
                _regId = value;
            }
        }

        public string CommandId
        {
            get
            {
                return _cmdid;
            }

            set
            {
                _cmdid = value;
            }
        }

        public string Command
        {
            get
            {
                return _cmd;
            }

            set
            {
                _cmd = value;
            }
        }

        public string CommandType
        {
            get
            {
                return _cmdtype;
            }

            set
            {
                _cmdtype = value;
            }
        }

        /// <summary>
        /// Param1 to Param9 are independent nullable strings; nothing here ties a slot to a meaning
        /// or checks that any is filled.
        /// </summary>
        public string Param1
        {
            get
            {
                return _para1;
            }

            set
            {
                _para1 = value;
            }
        }

        public string Param2
        {
            get
            {
                return _para2;
            }

            set
            {
                _para2 = value;
            }
        }

        public string Param3
        {
            get
            {
                return _para3;
            }

            set
            {
                _para3 = value;
            }
        }

        public string Param4
        {
            get
            {
                return _para4;
            }

            set
            {
                _para4 = value;
            }
        }

        public string Param5
        {
            get
            {
                return _para5;
            }

            set
            {
                _para5 = value;
            }
        }

        public string Param6
        {
            get
            {
                return _para6;
            }

            set
            {
                _para6 = value;
            }
        }

        public string Param7
        {
            get
            {
                return _para7;
            }

            set
            {
                _para7 = value;
            }
        }

        public string Param8
        {
            get
            {
                return _para8;
            }

            set
            {
                _para8 = value;
            }
        }

        public string Param9
        {
            get
            {
                return _para9;
            }

            set
            {
                _para9 = value;
            }
        }

        public string LogDate
        {
            get
            {
                return _logdate;
            }

            set
            {
                _logdate = value;
            }
        }

        /// <summary>
        /// Serialized under the name Status although the field is _cmdst, so JSON from the service
        /// must use Status to populate it.
        /// </summary>
        public int Status
        {
            get
            {
                return _cmdst;
            }

            set
            {
                _cmdst = value;
            }
        }

        /// <summary>
        /// The token travels as an opaque string; this class neither generates nor checks it.
        /// </summary>
        public string MsgToken
        {
            get
            {
                return _msgtoken;
            }

            set
            {
                _msgtoken = value;
            }
        }

        public bool IsProcessingRequiredAtClient
        {
            get
            {
                return _isprocessingrequiredatclient;
            }

            set
            {
                _isprocessingrequiredatclient = value;
            }
        }
    }
}
