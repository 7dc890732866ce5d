/*
 * Records of the KRA class codes and of a business's branch, as the class-code and branch managers
 * store and read them (shapes of the KRA server's KRAClass and KRABranchInfo).
 */
namespace Torvemex.VFDBox.Common
{
    public class ClassMaster
    {
        public long Id { get; set; }
        public string ClassCode { get; set; }
        public string ClassName { get; set; }
        public string ClassDescription { get; set; }
        public int Use { get; set; }
        public string LastUpdatedDate { get; set; }
    }

    public class BranchInformation
    {
        public long Id { get; set; }
        public string BranchId { get; set; }
        public string Name { get; set; }
        public string County { get; set; }
        public string SubCounty { get; set; }
        public string TaxLocality { get; set; }
        public int IsHeadquarter { get; set; }
        public string ManagerName { get; set; }
        public string Contact { get; set; }
        public string Email { get; set; }
    }
}
