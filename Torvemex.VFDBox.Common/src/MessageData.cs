/*
 * Carries one client request through the system: an identifier, its content as text or bytes,
 * acknowledgement details, a message type and optional name/value input parameters. The
 * two-argument constructors fill the identifier plus either the text or the byte form, leaving the
 * other null. MessageType derives a lowercase type tag from the identifier's file name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class to hold the message received from clients.
    /// </summary>
    [Serializable]
    public class MessageData
    {
        /// <summary>
        /// Identifier 
        /// </summary>
        public string MessageIdentifier { get; set; }

        /// <summary>
        /// Message string
        /// </summary>
        public string MessageContent { get; set; }

        /// <summary>
        /// Message in byte order
        /// </summary>
        public byte[] MessageByte { get; set; }

        public string ZRxDigest { get; set; }

        /// <summary>
        /// Acknowledgement type
        /// </summary>
        public AcknowledgementType AckType { get; set; }

        public int AckSerial { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public ESDMessageType ESDMessageTypeName { get; set; }

        /// <summary>
        /// A public field rather than a property, unlike the other members; it defaults to 0.
        /// </summary>
        public int ErrorCode;

        /// <summary>
        /// An array of pairs rather than a dictionary, so order is kept and the same name may
        /// appear more than once.
        /// </summary>
        public KeyValuePair<string, string>[] InputParams
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageData()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageData(string strMessageIdentifier, string strMessageContent)
        {
            MessageIdentifier = strMessageIdentifier;
            MessageContent = strMessageContent;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strMessageIdentifier">Message identifier</param>
        /// <param name="arrMessageData">Message byte data</param>
        public MessageData(string strMessageIdentifier, byte[] arrMessageData)
        {
            MessageIdentifier = strMessageIdentifier;
            MessageByte = arrMessageData;
        }

        /// <summary>
        /// Tags the type of the message for easier processing
        /// Retrieves the last element, after the '_' seperator in the MessageIdentifier
        /// </summary>
        public string MessageType
        {
            get
            {
                if (string.IsNullOrEmpty(MessageIdentifier))
                {
                    return string.Empty;
                }
                else
                {
                    // The directory and the final extension are dropped first, then the last
                    // underscore-separated piece is lowercased. For example
                    // "in\0001_ABC_Receipt.xml" gives "receipt". A name without an underscore is
                    // returned whole, lowercased.
                    string fileName = Path.GetFileNameWithoutExtension(MessageIdentifier);
                    // Splits on a literal underscore character, whereas MessageDataProcessed
                    // splits on Global.MsgIdentifierSeprator.
                    string[] seperators = fileName.Split('_');
                    string type = seperators[seperators.Length - 1];
                    return type.ToLower();
                }
            }
        }
    }
}
