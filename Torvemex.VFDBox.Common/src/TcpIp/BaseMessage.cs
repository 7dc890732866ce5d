using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    using System.Runtime.Serialization.Formatters.Binary;
    using Torvemex.VFDBox.Core.Logging;

        [Serializable()]
        public class BaseMessage
        {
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

            public static object DeserializeMessage(byte[] Buffer)
            {
                object objSeria;
                BinaryFormatter formatter = new BinaryFormatter();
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

            public virtual string ToMsgString(bool val = true, object obj = null)
            {
                return string.Empty;
            }
        }


        [Serializable()]
        public class CloseDaemon : BaseMessage
        {
        }
    }
