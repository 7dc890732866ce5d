/*
 * Describes one kind of token by its tag type, whether it is numeric or multiword, and the list of
 * words that may stand for it.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Kernel
{
    public class Token
    {
        private TagType tagType;
        private bool isNumeric;

        private bool isMultiword;
        private List<string> possibleSynonyms;

        /// <summary>
        /// Only TagType is set at construction; IsNumeric and IsMultiword start false and
        /// PossibleSynonyms starts null until assigned.
        /// </summary>
        public Token(TagType objTagType)
        {
            this.TagType = objTagType;
        }

        public TagType TagType
        {
            set { tagType = value; }
            get { return tagType; }
        }

        public bool IsNumeric
        {
            set { isNumeric = value; }
            get { return isNumeric; }
        }

        public bool IsMultiword
        {
            set { isMultiword = value; }
            get { return isMultiword; }
        }

        public List<string> PossibleSynonyms
        {
            set { possibleSynonyms = value; }
            get { return possibleSynonyms; }
        }
    }
}
