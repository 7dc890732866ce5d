/*
 * Holds one server message with its numeric id, type, text and date; the strings, including Date,
 * are kept exactly as assigned and none is parsed.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class Message
    {
        public Message() { }
        long _id;
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        string _type;
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        string _text;
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        string _date;
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
    }
}
