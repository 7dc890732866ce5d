/*
 * Pairs a match flag with a start index. A new instance reads as not matched at index zero until
 * both are set.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class CounterMeasureResult
    {
        private int nStartIndex;

        public int StartIndex
        {
            get { return nStartIndex; }
            set { nStartIndex = value; }
        }

        private bool bIsMatched;

        public bool IsMatched
        {
            get { return bIsMatched; }
            set { bIsMatched = value; }
        }

    }

}
