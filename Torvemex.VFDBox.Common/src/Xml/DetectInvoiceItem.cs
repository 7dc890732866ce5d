/*
 * Adds no data to SearchItem: a DetectInvoiceItem takes its defaults from SetDefaultValues and its
 * equality and hash wholly from the base class. The Equals overloads accept only another
 * DetectInvoiceItem, so on this side a plain SearchItem with the same values compares unequal.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    using System;

    /// <summary>
    /// Item structure of Config file
    /// </summary>
    public class DetectInvoiceItem : SearchItem
    {
        #region methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DetectInvoiceItem()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.SetDefaultValues();
        }

        #endregion

        #region IEquatable interface

        private bool InternalEquals(DetectInvoiceItem obj)
        {
            return base.Equals(obj as SearchItem);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DetectInvoiceItem objItem = obj as DetectInvoiceItem;
            if (objItem == null)
            {
                return false;
            }

            return this.InternalEquals(objItem);
        }

        public override int GetHashCode()
        {
            // Matches the base hash, so any two items that base equality treats as equal also hash
            // the same.
            return base.GetHashCode();
        }

        public bool Equals(DetectInvoiceItem cls_obj)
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
