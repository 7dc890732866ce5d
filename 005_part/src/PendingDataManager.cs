/*
 * TEMPORARY, until branch data (the data layer) is merged: the constructor of the
 * Torvemex.VFDBox.Core.Interfaces.DataManager that AboutForm opens. It opens nothing.
 */
namespace Torvemex.VFDBox.Core.Interfaces
{
    public class DataManager
    {
        public DataManager(string dataSource, string password)
        {
        }
    }
}
