/*
 * Translation hook for fixed texts: the suite keeps these texts in English, so a text comes back
 * as it is given.
 */
namespace Torvemex.VFDBox.Common
{
    public static class Lang
    {
        public static string To(string text)
        {
            return text;
        }
    }
}
