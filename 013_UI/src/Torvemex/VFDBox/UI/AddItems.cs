/*
 * The two small types AddItems names but does not hold: the word/index pair its HS code tooltip
 * groups words with (bbg the word, bbh its index), and IdTextPair's setters.
 */
namespace Torvemex.VFDBox.UI
{
    public sealed class cs<TFirst, TSecond>
    {
        private readonly TFirst first;
        private readonly TSecond second;

        public cs(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        public TFirst bbg() { return first; }
        public TSecond bbh() { return second; }
    }

    public sealed partial class AddItems
    {
        public sealed partial class IdTextPair
        {
            private void bjk(int id) { Hsn_id = id; }
            private void bjk(string code) { Hsn_code = code; }
        }
    }
}
