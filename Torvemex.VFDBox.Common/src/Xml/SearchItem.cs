/*
 * Base type for anything located on an invoice by a search, holding a search type, a text and a
 * list of rectangles. SetDefaultValues is protected so that subclasses can reset these fields.
 * Equality compares all three, taking the rectangles pairwise in order.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common.Xml;
using System.Xml.Serialization;

namespace Torvemex.VFDBox.Common.Xml
{
    public class SearchItem
    {
        //Attributes
        // Xml Serializable
        private ModelSearchType m_search_type;
        private List<TwcRect> m_rect_items;
        private String m_text;
      
        /// <summary>
        /// Runs before any subclass constructor, so derived types start with an empty, non-null
        /// rectangle list.
        /// </summary>
        public SearchItem() { SetDefaultValues(); }


        public String Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        public ModelSearchType SearchType
        {
            get
            {
                return m_search_type;
            }
            set
            {
               m_search_type = value;
            }
        }         
       

        //Collections

        
        public List<TwcRect> RectItemList
        {
            get { return m_rect_items; }
            set { m_rect_items = value; }
        }

        //This function contains the common part for constructions
        protected void SetDefaultValues()
        {
            //Common initializations
            m_search_type = ModelSearchType.SEARCH_NONE;
          
            m_rect_items = new List<TwcRect>();
          
            m_text = String.Empty;
           
        }

        //This function contains the common part for copying and equality
        private bool core_eq(SearchItem cls_obj)
        {
            // The lengths must match, and each rectangle must equal the one at the same index; two
            // empty lists count as equal.
            bool rect_equal = false;
            if (m_rect_items.Count == cls_obj.RectItemList.Count)
            {
                rect_equal = true;
                for (int i = 0; i < m_rect_items.Count; i++)
                {
                    if (!m_rect_items[i].Equals(cls_obj.RectItemList[i]))
                    {
                        rect_equal = false;
                        break;
                    }
                }
            }
            // Text uses string ==, so an empty text and a null text are not equal.
            return (
                m_search_type == cls_obj.SearchType &&
               m_text == cls_obj.Text && rect_equal);
        }

        override public bool Equals(object obj)
        {
            if (obj == null) return false;

            SearchItem cls_obj = obj as SearchItem;
            if (cls_obj == null) return false;

            return core_eq(cls_obj);
        }

        override public int GetHashCode()
        {
            // Hashes the search type and text but not the rectangles. This still agrees with
            // Equals, because equal items share both values.
            return (int)m_search_type ^ (m_text == null ? 0 : m_text.GetHashCode());
        }

        public bool Equals(SearchItem cls_obj)
        {
            if (cls_obj == null) return false;
            return core_eq(cls_obj);
        }
    }
}
