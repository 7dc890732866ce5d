/*
 * Numbered from 1, so an unset value of 0 matches neither member.
 */
namespace Torvemex.SignProcess.Core
{
  public  enum ServiceType
    {
        PREPAID = 1,
      
        POSTPAID = 2
    }
}
