/*
 * Describes where printed text and a QR code go on a page: alignment on each axis, text offsets,
 * separate QR offsets, a QR size and an orientation. Defaults come from the field initializers and
 * SetDefaultValues. Equality and hashing consider only the alignments, the text offsets and the
 * orientation.
 */
using Torvemex.VFDBox.Common.Xml;
using System.Xml.Serialization;

namespace Torvemex.VFDBox.Common.Xml
{
    public enum HorizontalAlignementType
    {
        NONE,
        CENTRE,
        LEFT,
        RIGHT,
        CENTRE_LEFT,
        CENTRE_RIGHT,
        ALL_RIGHT,
       
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
       
        None = NONE,
       
    }

    public enum VerticalAlignementType
    {
        NONE,
        TOP,
        BOTTOM,
        CENTRE,
        // names the service (VFDService) uses
        Left,
        Right,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        None = NONE,
    }

    public class TextPosition
    {
        private HorizontalAlignementType m_h_alignement;
        private int m_horizontal_offset;
        private int m_vertical_offset;
        private int m_horizontal_offset_qr;
        private int m_vertical_offset_qr;
        /// <summary>
        /// QR size starts at 45 from this initializer. SetDefaultValues does not touch it, and it
        /// does not touch orientation either.
        /// </summary>
        private int m_qr_size = 45;
        private VerticalAlignementType m_v_alignement;
        private OrientationType m_orientation = OrientationType.VERTICAL;

        public TextPosition()
        { SetDefaultValues(); }

        public HorizontalAlignementType HorizontalAlignement
        {
            get
            {
                return m_h_alignement;
            }
            set
            {
                m_h_alignement = value;
            }
        }

        public int VerticalOffset
        {
            get
            {
                return m_vertical_offset;
            }
            set
            {
                m_vertical_offset = value;
            }
        }
        /// <summary>
        /// The QR offsets are kept apart from the text offsets, so the text and the QR code can be
        /// placed independently.
        /// </summary>
        public int VerticalOffsetQR
        {
            get
            {
                return m_vertical_offset_qr;
            }
            set
            {
                m_vertical_offset_qr = value;
            }
        }
        public int QRSize
        {
            get
            {
                return m_qr_size;
            }
            set
            {
                m_qr_size = value;
            }
        }
        public VerticalAlignementType VerticalAlignement
        {
            get
            {
                return m_v_alignement;
            }
            set
            {
                m_v_alignement = value;
            }
        }
        public int HorizontalOffset
        {
            get
            {
                return m_horizontal_offset;
            }
            set
            {
                m_horizontal_offset = value;
            }
        }
        public int HorizontalOffsetQR
        {
            get
            {
                return m_horizontal_offset_qr;
            }
            set
            {
                m_horizontal_offset_qr = value;
            }
        }
        public OrientationType Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation = value;
            }
        }

        //This function contains the common part for constructions
        protected void SetDefaultValues()
        {
            //Common initializations
            m_h_alignement = HorizontalAlignementType.NONE;
            // Resets the text and QR offsets to 0. QRSize and Orientation keep their current
            // values, so calling this on a used object leaves them unchanged.
            m_horizontal_offset = 0;
            m_vertical_offset = 0;
            m_horizontal_offset_qr = 0;
            m_vertical_offset_qr = 0;
            m_v_alignement = VerticalAlignementType.NONE;
        }

        //This function contains the common part for copying and equality
        private bool core_eq(TextPosition cls_obj)
        {
            // QR offsets and QR size are not compared, so two positions that differ only in QR
            // placement are equal.
            return (
                m_h_alignement == cls_obj.HorizontalAlignement &&
                m_horizontal_offset == cls_obj.HorizontalOffset &&
                m_v_alignement == cls_obj.VerticalAlignement &&
                m_vertical_offset == cls_obj.VerticalOffset
                && m_orientation == cls_obj.Orientation);
        }

        override public bool Equals(object obj)
        {
            if (obj == null) return false;

            TextPosition cls_obj = obj as TextPosition;
            if (cls_obj == null) return false;

            return core_eq(cls_obj);
        }

        override public int GetHashCode()
        {
            // XORs only the compared fields, matching Equals. Equal offsets cancel out: a
            // horizontal and vertical offset of 4 each hash the same as offsets of 0 when the
            // other fields match.
            return (int)m_h_alignement ^ m_horizontal_offset ^ (int)m_v_alignement ^ m_vertical_offset ^ (int)Orientation;
        }

        public bool Equals(TextPosition cls_obj)
        {
            if (cls_obj == null) return false;
            return core_eq(cls_obj);
        }
    }
}
