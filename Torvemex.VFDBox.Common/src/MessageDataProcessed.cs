/*
 * Holds the outcome of handling a client message. It carries the original identifier and content,
 * the input MessageData, a sign string, result and error codes, firmware update details,
 * acknowledgement data and an arbitrary Data payload. Success is judged from ErrorCode alone.
 * MessageId and MessageType split the identifier's file name on Global.MsgIdentifierSeprator and
 * take its second-last and last segments. ToMessageData turns the result back into a plain
 * MessageData carrying only the identifier and the content.
 */
using System;
using System.IO;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class to hold the message received from clients.
    /// </summary>
    [Serializable]
    public class MessageDataProcessed
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageDataProcessed()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageDataProcessed(string strMessageIdentifier, string strMessageContent)
        {
            MessageIdentifier = strMessageIdentifier;
            MessageContent = strMessageContent;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strMessageIdentifier">Message identifier</param>
        /// <param name="arrMessageData">Message byte data</param>
        public MessageDataProcessed(string strMessageIdentifier, byte[] arrMessageData)
        {
            MessageIdentifier = strMessageIdentifier;
            MessageByte = arrMessageData;
        }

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

        /// <summary>
        /// Message Executed Type
        /// </summary>
        public ESDMessageType MessageExecutedType { get; set; }

        /// <summary>
        /// Holds the input message received from ESD client. 
        /// </summary>
        public MessageData InputMessage { get; set; }

        /// <summary>
        /// Holds the response information to be snt to the client
        /// </summary>
        public string SignString { get; set; }

        /// <summary>
        /// Specify whether the execution of request is successful. False indicates error in processing.
        /// </summary>
        public bool IsProcessingSuccessful
        {
            get
            {
                // Any nonzero ErrorCode, negative ones included, means failure; ResultCode and
                // TaxRateError play no part in this check.
                if (this.ErrorCode != 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Error code
        /// </summary>
        public int ErrorCode { get; set; }

        public int ResultCode { get; set; }

        public string CommandId { get; set; }

        public int TaxRateError { get; set; }

        public string FirmwareVersion { get; set; }

        public string FirmwareFilePath { get; set; }

        public string FirmwareFileChecksum { get; set; }

        public AcknowledgementType AckType { get; set; }

        public int AckSerial { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public ESDMessageType ESDMessageTypeName { get; set; }

        /// <summary>
        /// Retrieves the second last element, after the '_' seperator in the MessageIdentifier
        /// </summary>
        public string MessageId
        {
            get
            {
                if (string.IsNullOrEmpty(MessageIdentifier))
                {
                    return string.Empty;
                }
                else
                {
                    // Strips any directory and the last extension before splitting, so the
                    // separator is looked for only in the bare file name.
                    string fileName = Path.GetFileNameWithoutExtension(MessageIdentifier);
                    string[] seperators = fileName.Split(new string[] { Global.MsgIdentifierSeprator }, StringSplitOptions.None);

                    // At least three segments are needed. With segments A, B and C the result is
                    // B, while a name with only two segments yields an empty string even though a
                    // second-last piece exists.
                    if (seperators.Length > 2)
                    {
                        return seperators[seperators.Length - 2];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Any data to be send back to the clients
        /// </summary>
        public object Data { get; set; }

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
                    string fileName = Path.GetFileNameWithoutExtension(MessageIdentifier);
                    string[] seperators = fileName.Split(new string[] { Global.MsgIdentifierSeprator }, StringSplitOptions.None);
                    // The last segment is returned lowercased, so for A, B and C the type is "c";
                    // when no separator is present, the whole file name is returned.
                    string type = seperators[seperators.Length - 1];
                    return type.ToLower();
                }
            }
        }

        /// <summary>
        /// Converts the object of type MessageDataProcessed to MessageData.
        /// </summary>
        /// <returns>Object of type MessageData</returns>
        public MessageData ToMessageData()
        {
            // Only the identifier, the content and the byte array reference are carried over. The
            // array is shared, not copied. Acknowledgement, type, error and input parameter fields
            // stay at their defaults.
            return new MessageData() { MessageIdentifier = this.MessageIdentifier, MessageContent = this.MessageContent, MessageByte = this.MessageByte };
        }
    }
}
