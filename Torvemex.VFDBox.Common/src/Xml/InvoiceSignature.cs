/*
 * Holds the position of the invoice signature, taken from TextPosition, plus its font size, which
 * starts at 0 after the base defaults are set. Equality needs the same font size and an equal
 * TextPosition part, and the hash mixes the font size into the base hash so that equal objects
 * hash alike.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    using System;

    using Torvemex.VFDBox.Core;

    public class InvoiceSignature : TextPosition
    {
        private int fontSize;

        public InvoiceSignature()
            : base()
        {
            this.Initialize();
        }

        /// <summary>
        /// Gets or sets font size of invoice signature
        /// </summary>
        public int Fontsize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        private void Initialize()
        {
            this.SetDefaultValues();
            this.fontSize = 0;
        }

        #region IEquatable interface

        private bool InternalEquals(InvoiceSignature obj)
        {
            return ((this.fontSize == obj.Fontsize) && (base.Equals(obj as TextPosition)));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not an InvoiceSignature, including a plain TextPosition, compares
            // unequal.
            InvoiceSignature objItem = obj as InvoiceSignature;
            if (objItem == null)
            {
                return false;
            }

            return this.InternalEquals(objItem);
        }

        public override int GetHashCode()
        {
            return this.fontSize ^ base.GetHashCode();
        }

        public bool Equals(InvoiceSignature cls_obj)
        {
            if (cls_obj == null)
            {
                return false;
            }

            return this.InternalEquals(cls_obj);
        }
        #endregion IEquatable interface
    }
}
