/*
 * Sets the culture of the calling thread only, taking the name from Config.DefaultLanguage when
 * none is given; other threads keep their own culture.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Core.Configuration;

namespace Torvemex.VFDBox.Common
{
    public class LanguageSetting
    {
        public LanguageSetting() { }
        public static void setLanguage(string strLang = null)
        {
            // An unknown culture name makes the CultureInfo constructor throw before either
            // culture is changed.
            CultureInfo ci = new CultureInfo((strLang == null) ? getLanguage() : strLang);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        private static string getLanguage()
        {
            Config cf = new Config();
            return cf.DefaultLanguage;
        }

    }
}
