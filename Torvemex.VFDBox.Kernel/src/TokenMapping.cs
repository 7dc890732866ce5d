/*
 * Maps an integer tax token to a tax type string; nothing here checks that the number or the type
 * is valid.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class TokenMapping
    {
        private int taxToken;
        private string taxType;

        public int TaxToken
        {
            set { taxToken = value; }
            get { return taxToken; }
        }

        public string TaxType
        {
            set { taxType = value; }
            get { return taxType; }
        }

    }
}
