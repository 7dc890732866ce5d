/*
 * KraInfo is internal and keeps its two id and manufacturer pairs in private fields with no
 * accessors.
 */
namespace VFD.DBManager
{
    class KraInfo
    {
        private long huId;
        private string huManufacturer;

        private long shId;
        private string shManufacturer;
    }
}
