/*
 * Base of the TCP message types: turns a message object into bytes with BinaryFormatter and back
 * again. SerializeMessage and Serialize produce the body bytes, while DeserializeMessage rebuilds
 * an object with MessageBinder limiting the types read to those in this library's assembly. Both
 * wrap SerializationException in CustomException, with separate codes for writing and reading, and
 * close their stream in a finally block.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    using System.Runtime.Serialization.Formatters.Binary;
    using Torvemex.VFDBox.Core.Logging;

        [Serializable()]
        public class BaseMessage
        {
            /// <summary>
            /// Numeric message type; none of the subclasses shown set it, so it stays 0 unless a
            /// caller assigns it, and it is serialized with the rest of the message.
            /// </summary>
            public int type;

            public static byte[] SerializeMessage(object obj)
            {
                byte[] arraySeria = null;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();

                try
                {
                    formatter.Serialize(ms, obj);
                    arraySeria = ms.ToArray();
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    arraySeria = null;

                    // Only SerializationException is wrapped; any other exception passes up
                    // unchanged, and the finally block still closes the stream.
                    throw new CustomException("Error in BaseMessage class: ", ex, CustomExceptionCode.CUSTOM_EX_MESSAGE_SERIALIZE);
                }
                finally
                {
                    ms.Close();
                }

                return arraySeria;
            }

            public byte[] Serialize()
            {
                return SerializeMessage(this);
            }

            /// <summary>
            /// An empty buffer makes Deserialize throw SerializationException, which is wrapped
            /// with CUSTOM_EX_MESSAGE_DESERIALIZE; on success the result comes back as object and
            /// callers cast it.
            /// </summary>
            public static object DeserializeMessage(byte[] Buffer)
            {
                object objSeria;
                BinaryFormatter formatter = new BinaryFormatter();
                // Only this library's own types (the messages and what they carry) are read.
                formatter.Binder = new MessageBinder();
                System.IO.MemoryStream ms = new System.IO.MemoryStream(Buffer);

                try
                {
                    objSeria = formatter.Deserialize(ms);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    objSeria = null;

                    throw new CustomException("Error in BaseMessage class: ", ex, CustomExceptionCode.CUSTOM_EX_MESSAGE_DESERIALIZE);
                }
                finally
                {
                    ms.Close();
                }

                return objSeria;
            }

            /// <summary>
            /// Returns an empty string by default; response types override it to format their
            /// contents.
            /// </summary>
            public virtual string ToMsgString(bool val = true, object obj = null)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Carries no data; the class itself is the message.
        /// </summary>
        [Serializable()]
        public class CloseDaemon : BaseMessage
        {
        }

        /// <summary>
        /// Binds a type named in a received message only when it is one of this library's types; any
        /// other type ends the read as a malformed message.
        /// </summary>
        sealed class MessageBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Only the simple assembly name is compared, so any version of this library's assembly
            /// matches; a type name not found there gives null, and the read is stopped with
            /// SerializationException that DeserializeMessage wraps.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                System.Reflection.Assembly own = typeof(BaseMessage).Assembly;
                Type type = new System.Reflection.AssemblyName(assemblyName).Name == own.GetName().Name ? own.GetType(typeName) : null;
                if (type == null)
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed in a message: " + typeName);
                return type;
            }
        }
    }
