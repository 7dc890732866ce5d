/*
 * STAND-IN for the fiscal printer library `Torvemex.DaisyEsdPrinter` (not in the tree, not served):
 * only the two calls SettingsForm makes. The device is the one Config.xml names (DevAdd:DevPort);
 * IsDeviceReady opens a TCP connection to it, SetHeaders sends the header lines to it, one line
 * each, and gives 0 when they were sent, -1 when the device could not be reached.
 */
using System;
using System.Net.Sockets;
using System.Text;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.DaisyEsdPrinter
{
    public static class PrintToDevice
    {
        private static TcpClient Connect()
        {
            DriverAFileConfiguration configuration = new DriverAFileConfiguration();
            configuration.Config = new Torvemex.VFDBox.Common.Xml.DataManager().GetDatafromConfig(configuration.FileName);
            int port;
            if (string.IsNullOrEmpty(configuration.Config.DevAdd) || !int.TryParse(configuration.Config.DevPort, out port))
            {
                return null;
            }
            TcpClient client = new TcpClient();
            if (!client.ConnectAsync(configuration.Config.DevAdd, port).Wait(3000))
            {
                client.Close();
                return null;
            }
            return client;
        }

        public static bool IsDeviceReady()
        {
            try
            {
                using (TcpClient client = Connect())
                {
                    return client != null && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SetHeaders(string[] headers, out long lRetCode)
        {
            lRetCode = -1;
            try
            {
                using (TcpClient client = Connect())
                {
                    if (client == null)
                    {
                        return;
                    }
                    byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", headers) + "\n");
                    client.GetStream().Write(data, 0, data.Length);
                    lRetCode = 0;
                }
            }
            catch (Exception)
            {
                lRetCode = -1;
            }
        }
    }
}
