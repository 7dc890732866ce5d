/*
 * Records one word read from a page and where it sits. It keeps integer coordinates, graphics
 * position and width as doubles, and the page number. Every property just stores and returns its
 * value.
 */
using System;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Model Class for Word and its Corellating X, Y Co-ordinates
    /// </summary>
    public class WordRect
    {
        /// <summary>
        /// No field is checked or derived. Strings start null and numbers start at 0, Page
        /// included, until a caller assigns them.
        /// </summary>
        private string _Text;
        private int _CorX;
        private int _CorY;
        private double _GraphicsX;
        private double _GraphicsY;
        private double _GraphicsWidth;
        private Int32 _Page;
        #region Properties
        
        /// <summary>
        /// Tagged Word
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Corellating X based on Text Word
        /// </summary>
        public int CorX
        {
            get { return _CorX; }
            set { _CorX = value; }
        }

        /// <summary>
        /// Corellating Y based on Text Word
        /// </summary>
        public int CorY
        {
            get { return _CorY; }
            set { _CorY = value; }
        }

        /// <summary>
        /// Graphic X calculated based on CorX
        /// </summary>
        public double GraphicsX
        {
            // Despite the summary, no calculation from CorX happens here. The setter stores
            // whatever it is given, so the caller must keep CorX and GraphicsX in step.
            get { return _GraphicsX; }
            set { _GraphicsX = value; }
        }

        /// <summary>
        /// Graphic Y calculated based on CorY
        /// </summary>
        public double GraphicsY
        {
            get { return _GraphicsY; }
            set { _GraphicsY = value; }
        }

        /// <summary>
        /// Graphic Width calculated based on Text Width
        /// </summary>
        public double GraphicsWidth
        {
            // Set by the caller like the other values; nothing here measures Text.
            get { return _GraphicsWidth; }
            set { _GraphicsWidth = value; }
        }

        /// <summary>
        /// Page Number where text is tagged
        /// </summary>
        public Int32 Page
        {
            get { return _Page; }
            set { _Page = value; }
        }
        #endregion
    }
}
