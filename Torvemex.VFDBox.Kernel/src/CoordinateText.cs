/*
 * Pairs a Coordinates value with text; the empty constructor leaves both at defaults.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal sealed class CoordinateText
    {
        private Coordinates coordinates;

        private string text;

        public CoordinateText()
        {
        }

        public Coordinates Position
        {
            get { return coordinates; }
            set { coordinates = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
