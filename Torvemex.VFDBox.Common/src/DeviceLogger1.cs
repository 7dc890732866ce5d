/*
 * Declares a public class with no fields, methods or behaviour of its own.
 */
namespace Torvemex.VFDBox.Common
{
    public class DeviceLogger1
    {
    }
}
