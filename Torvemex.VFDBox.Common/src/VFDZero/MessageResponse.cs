/*
 * Wraps a server reply as a status, a message count and the message array.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class MessageResponse
    {
        public MessageResponse() { }
        int _status;
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Not tied to msgs.Length; it can read 3 while msgs is null or holds a different number.
        /// </summary>
        int _noOfMsgs;
        public int noofmsgs
        {
            get { return _noOfMsgs; }
            set { _noOfMsgs = value; }
        }

        Message[] _msgs;
        public Message[] msgs
        {
            get { return _msgs; }
            set { _msgs = value; }
        }
    }
}
