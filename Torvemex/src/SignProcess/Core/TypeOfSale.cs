/*
 * Sale kinds 0 to 5 run without gaps, and Other sits apart at 99, while Normal is the default.
 */
namespace Torvemex.SignProcess.Core
{
  public enum TypeOfSale
  {
        Normal=0,
        Export=1,
        Diplomat = 2,
        HumanitarionProject=3,
        MdaWithheld=4,
        B2b=5,
        /// <summary>
        /// Reserved to indicate not standard type of sale
        /// </summary>
        Other=99,
        SPECIFIC_ITEM = 100,
        NON_ZIMRA_SERVER = 101,
        NORMAL = Normal
  }
}
