/*
 * Holds the settings for one invoice layout: the search area, the tagged fields to read, extra
 * lines to print, how invoices are detected, which pages to sign, the output printer and the
 * destination address, port and name list. The constructor fills every reference member, so a new
 * model can be compared without null checks. Equals walks the three lists pairwise in order.
 * ModelInUse pairs a model with the name of the file it belongs to.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Torvemex.VFDBox.Common.Xml
{
    //Model Sections

    public partial class Model : BaseXmlConf
    {
        //Attributes
        // Xml Serializable

        public Model() : base() { init(); }

        private Twc m_twc;
        private int m_copies;
        private InvoiceSignature m_signature;
        private string m_printer;
        private int m_port;
        private string m_fmu = String.Empty;
        private List<InvoiceTagTableEntry> m_tag_list;
        private List<ExtraLineText> m_extra_line;
        private DetectInvoiceItem m_detect_invoice;
        private List<string> m_destinationFmuNameList;
        private int m_docType;
        private int m_page_size;

        //Helper attributes
        private string m_signPages = "ALL";
        /// <summary>
        /// The page selection strings default to "ALL" and are stored as given; nothing here parses
        /// them.
        /// </summary>
        private string m_signPagesRange = "ALL";
        private string m_isSourceText = "ALL";
        private string m_modelFileName = String.Empty;


        public int PageSize
        {
            get
            {
                return m_page_size;
            }
            set
            {
                m_page_size = value;
            }
        }

        public Twc Twc
        {
            get
            {
                return m_twc;
            }
            set
            {
                m_twc = value;
            }
        }

        public DetectInvoiceItem DetectInvoice
        {
            get
            {
                return m_detect_invoice;
            }
            set
            {
                m_detect_invoice = value;
            }
        }

        public int Copies
        {
            get
            {
                return m_copies;
            }
            set
            {
                m_copies = value;
            }
        }

        public String SignPages
        {
            get
            {
                return m_signPages;
            }
            set
            {
                m_signPages = value;
            }
        }

        public String SignPagesRange
        {
            get
            {
                return m_signPagesRange;
            }
            set
            {
                m_signPagesRange = value;
            }
        }

        public InvoiceSignature InvoiceSign
        {
            get
            {
                return m_signature;
            }
            set
            {
                m_signature = value;
            }
        }

        public String OutputPrinter
        {
            get
            {
                return m_printer;
            }
            set
            {
                m_printer = value;
            }
        }

        /// <summary>
        /// Port and address are both compared by Equals, and the port also feeds GetHashCode.
        /// </summary>
        public int DestinationFmuPort
        {
            get
            {
                return m_port;
            }
            set
            {
                m_port = value;
            }
        }

        public String DestinationFmuIpAddress
        {
            get
            {
                return m_fmu;
            }
            set
            {
                m_fmu = value;
            }
        }

        //Collections

        public List<InvoiceTagTableEntry> TagTableList
        {
            // The setter accepts any list, including null. Equals reads Count on these lists, so a
            // model needs a non-null list here before it is compared.
            get { return m_tag_list; }
            set { m_tag_list = value; }
        }

        public List<ExtraLineText> ExtraLineList
        {
            get { return m_extra_line; }
            set { m_extra_line = value; }
        }

        public List<string> DestinationFmuNameList
        {
            get { return m_destinationFmuNameList; }
            set { m_destinationFmuNameList = value; }
        }
        
        public String ModelFileName
        {
            get
            {
                return m_modelFileName;
            }
            set
            {
                m_modelFileName = value;
            }
        }

        public String IsSourceText
        {
            get
            {
                return m_isSourceText;
            }
            set
            {
                m_isSourceText = value;
            }
        }

        // added for signatureIdentifier custom
        private string m_signIdentifier = String.Empty;

        public String SignIdentifier
        {
            get
            {
                return m_signIdentifier;
            }
            set
            {
                m_signIdentifier = value;
            }
        }

        public int DocType
        {
            get
            {
                return m_docType;
            }
            set
            {
                m_docType = value;
            }
        }

        //This function contains the common part for constructions
        private void init()
        {
            // Creates every nested object and list so that core_eq and GetHashCode can read them
            // on a fresh model. Copies and port start at 0, the printer name at an empty string
            // and the page fields at "ALL".
            m_twc = new Twc();
            m_copies = 0;
            m_printer = String.Empty;
            m_port = 0;
            m_signature = new InvoiceSignature();
            m_tag_list = new List<InvoiceTagTableEntry>();
            m_extra_line = new List<ExtraLineText>();
            m_detect_invoice = new DetectInvoiceItem();
            m_destinationFmuNameList = new List<string>();
            m_signPages = "ALL";
            m_signPagesRange = "ALL";
            m_modelFileName = string.Empty;
            m_isSourceText = "ALL";
            m_signIdentifier = String.Empty;
            m_docType = 0;
        }

        //This function contains the common part for copying and equality
        private bool core_eq(Model cls_obj)
        {
            // A list counts as equal only when the lengths match and each pair at the same index
            // is equal. The same tags in a different order make two models unequal, so [A, B]
            // against [B, A] gives false.
            bool tag_equal = false;
            if (m_tag_list.Count == cls_obj.TagTableList.Count)
            {
                tag_equal = true;
                for (int i = 0; i < m_tag_list.Count; i++)
                {
                    if (!m_tag_list[i].Equals(cls_obj.TagTableList[i]))
                    {
                        tag_equal = false;
                        break;
                    }
                }
            }

            bool extra_line_equal = false;
            if (m_extra_line.Count == cls_obj.ExtraLineList.Count)
            {
                extra_line_equal = true;
                for (int i = 0; i < m_extra_line.Count; i++)
                {
                    if (!m_extra_line[i].Equals(cls_obj.ExtraLineList[i]))
                    {
                        extra_line_equal = false;
                        break;
                    }
                }
            }

            bool destinationFmuNamesEqual = false;
            if (m_destinationFmuNameList.Count == cls_obj.DestinationFmuNameList.Count)
            {
                destinationFmuNamesEqual = true;
                for (int i = 0; i < m_destinationFmuNameList.Count; i++)
                {
                    // Names are compared with string equality, which is ordinal and
                    // case-sensitive, so "Fmu1" and "fmu1" differ.
                    if (!m_destinationFmuNameList[i].Equals(cls_obj.DestinationFmuNameList[i]))
                    {
                        destinationFmuNamesEqual = false;
                        break;
                    }
                }
            }

            // Only the fields named here decide equality. Twc, PageSize, DocType, SignPagesRange,
            // IsSourceText, ModelFileName and SignIdentifier are not compared, so models that
            // differ only in those count as equal.
            return (
                m_signPages == cls_obj.m_signPages &&
                m_copies == cls_obj.Copies &&
                m_signature.Equals(cls_obj.InvoiceSign) &&
                m_printer == cls_obj.OutputPrinter &&
                m_port == cls_obj.DestinationFmuPort &&
                m_fmu == cls_obj.m_fmu &&
                tag_equal && extra_line_equal && destinationFmuNamesEqual &&
                m_detect_invoice.Equals(cls_obj.DetectInvoice));
        }

        override public bool Equals(object obj)
        {
            if (obj == null) return false;

            Model cls_obj = obj as Model;
            if (cls_obj == null) return false;

            return core_eq(cls_obj);
        }

        override public int GetHashCode()
        {
            // Uses copies, printer and port, all of which Equals compares, so equal models hash
            // alike. For example, copies 2 and port 3 give 2 ^ 3 = 1 before the printer hash is
            // mixed in.
            return m_copies ^ (m_printer == null ? 0 : m_printer.GetHashCode()) ^ m_port;
        }

        public bool Equals(Model model)
        {
            if (model == null) return false;
            return core_eq(model);
        }
    }

    /// <summary>
    /// Starts with a null file name and an empty Model, so Model is not null unless a caller sets
    /// it to null.
    /// </summary>
    public class ModelInUse
    {
        private string m_filename;
        private Model m_model;
        public ModelInUse()
        {
            m_filename = null;
            m_model = new Model();
        }
        public string Filename
        {
            set
            {
                m_filename = value;
            }
            get
            {
                return m_filename;
            }
        }

        public Model Model
        {
            get
            {
                return m_model;
            }
            set
            {
                m_model = value;
            }
        }
    }
}
