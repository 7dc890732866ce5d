/*
 * Maps a Model to and from XML. Reading finds one format node, fills the inherited TWC part
 * through the base parser, then copies into a fresh Model its own values, the sign placement
 * block, extra text lines, destination names, the detection rule and the tag table. Writing
 * mirrors this inside one outer element, TWC fields first. Every tag name comes from i.ax with a
 * fixed number, so reader and writer agree only where they pass the same number. ReadFromXml and
 * WriteToXml are the public entry points and hand the file handling to the base class.
 */
using System.Xml;


using Torvemex.VFDBox.Common;

using i = Torvemex.VFDBox.Common.lib;

namespace Torvemex.VFDBox.Common.Xml
{
    public class XmlModelParser : XmlTwcParser
    {
        public XmlModelParser()
        {
        }

        /// <summary>
        /// Builds the Model from an already loaded document; start_tag is not used here because
        /// every node key is fixed. Each sub-block is read only when its node exists, so a document
        /// without one leaves that part as the new Model set it up.
        /// </summary>
        protected override BaseXmlConf ReadDataFromXml(XmlDocument doc, string start_tag = "")
        {
            // The fresh Model's fields are passed as the last argument of every GetTagValue call
            // below.
            Model model_data = new Model();

            // Read the TWC part of data
            model_data.Twc = (Twc)base.ReadDataFromXml(doc, i.ax(-208723457));

            // Read other part of data
            XmlNode formatNode = doc.SelectSingleNode(i.ax(-208723457));
            // Without the format node only the TWC part is filled, and everything else keeps the
            // Model's initial values.
            if (formatNode != null)
            {
                XmlNode main_node = (XmlNode)formatNode;
                model_data.Copies = GetTagValue(main_node, i.ax(-208723470), model_data.Copies);
                model_data.OutputPrinter = GetTagValue(main_node, i.ax(-208723487), model_data.OutputPrinter);
                model_data.SignPages = GetTagValue(main_node, i.ax(-208723565), model_data.SignPages);
                model_data.PageSize = GetTagValue(main_node, i.ax(-208723526), model_data.PageSize);
                model_data.SignPagesRange = GetTagValue(main_node, i.ax(-208723542), model_data.SignPagesRange);
                model_data.IsSourceText = GetTagValue(main_node, i.ax(-208723893), model_data.IsSourceText);
                model_data.SignIdentifier = GetTagValue(main_node, i.ax(-208723850), model_data.SignIdentifier);
                model_data.DocType = GetTagValue(main_node, i.ax(-208723940), model_data.DocType);

                XmlNode SubnodeTag = main_node.SelectSingleNode(i.ax(-208723955));
                if (SubnodeTag != null)
                {
                    model_data.InvoiceSign.Fontsize = GetTagValue(SubnodeTag, i.ax(-208723906), model_data.InvoiceSign.Fontsize);
                    // Enums are read as int and cast back, and the writer stores them as int text,
                    // so files hold numeric values and renumbering an enum changes what existing
                    // files mean; an int outside the enum is still cast without error.
                    model_data.InvoiceSign.Orientation = (OrientationType)GetTagValue(SubnodeTag, i.ax(-208723921), (int)model_data.InvoiceSign.Orientation);
                    model_data.InvoiceSign.HorizontalAlignement = (HorizontalAlignementType)GetTagValue(SubnodeTag, i.ax(-208723751), (int)model_data.InvoiceSign.HorizontalAlignement);
                    model_data.InvoiceSign.HorizontalOffset = GetTagValue(SubnodeTag, i.ax(-208723715), model_data.InvoiceSign.HorizontalOffset);
                    model_data.InvoiceSign.VerticalOffset = GetTagValue(SubnodeTag, i.ax(-208723739), model_data.InvoiceSign.VerticalOffset);
                    
                    // The QR offsets and size live in the same node as the text placement and are
                    // written back under the same keys.
                    model_data.InvoiceSign.HorizontalOffsetQR = GetTagValue(SubnodeTag, i.ax(-208723821), model_data.InvoiceSign.HorizontalOffsetQR);                    
                    model_data.InvoiceSign.VerticalOffsetQR = GetTagValue(SubnodeTag, i.ax(-208723788), model_data.InvoiceSign.VerticalOffsetQR);
                    model_data.InvoiceSign.QRSize = GetTagValue(SubnodeTag, i.ax(-208707745), model_data.InvoiceSign.QRSize);
                    model_data.InvoiceSign.VerticalAlignement = (VerticalAlignementType)GetTagValue(SubnodeTag, i.ax(-208707758), (int)model_data.InvoiceSign.VerticalAlignement);
                }

                SubnodeTag = main_node.SelectSingleNode(i.ax(-208707724));
                if (SubnodeTag != null)
                {
                    foreach (XmlNode nodeItem in SubnodeTag.SelectNodes(i.ax(-208707738)))
                    {
                        // Extra lines reuse the sign block's keys for font size, orientation,
                        // alignment and offsets, so both blocks share one element vocabulary; each
                        // matched node becomes one entry, appended in document order.
                        ExtraLineText extra = new ExtraLineText();
                        extra.CopyNum = GetTagValue(nodeItem, i.ax(-208707823), extra.CopyNum);
                        extra.Text = GetTagValue(nodeItem, i.ax(-208707834), extra.Text);
                        extra.FontSize = GetTagValue(nodeItem, i.ax(-208723906), extra.FontSize);
                        extra.Orientation = (OrientationType)GetTagValue(nodeItem, i.ax(-208723921), (int)extra.Orientation);
                        extra.HorizontalAlignement = (HorizontalAlignementType)GetTagValue(nodeItem, i.ax(-208723751), (int)extra.HorizontalAlignement);
                        extra.HorizontalOffset = GetTagValue(nodeItem, i.ax(-208723715), extra.HorizontalOffset);
                        extra.VerticalAlignement = (VerticalAlignementType)GetTagValue(nodeItem, i.ax(-208707758), (int)extra.VerticalAlignement);
                        extra.VerticalOffset = GetTagValue(nodeItem, i.ax(-208723739), extra.VerticalOffset);

                        model_data.ExtraLineList.Add(extra);
                    }
                }

                SubnodeTag = main_node.SelectSingleNode(i.ax(-208707781));
                if (SubnodeTag != null)
                {
                    foreach (XmlNode nodeItem in SubnodeTag.SelectNodes(i.ax(-208707808)))
                    {
                        // The null start value is passed in and whatever comes back is added, so
                        // the list gets exactly one entry per matched node.
                        string item = null;
                        item = GetTagValue(nodeItem, i.ax(-208723676), item);
                        model_data.DestinationFmuNameList.Add(item);
                    }
                }

                SubnodeTag = main_node.SelectSingleNode(i.ax(-208707634));
                if (SubnodeTag != null)
                {
                    // Detection settings: search type and text, plus every rect child read through
                    // the inherited ReadTwcRectFromNode and appended in order.
                    model_data.DetectInvoice.SearchType = (ModelSearchType)GetTagValue(SubnodeTag, i.ax(-208707595), (int)model_data.DetectInvoice.SearchType);
                    model_data.DetectInvoice.Text = GetTagValue(SubnodeTag, i.ax(-208707834), model_data.DetectInvoice.Text);

                    foreach (XmlNode nodeItem in SubnodeTag.SelectNodes(i.ax(-208707609)))
                    {
                        TwcRect rect = ReadTwcRectFromNode(nodeItem);
                        model_data.DetectInvoice.RectItemList.Add(rect);
                    }
                }

                // Each node selected here becomes one InvoiceTagTableEntry, in document order.
                XmlNodeList tagTableNodes = main_node.SelectNodes(i.ax(-208707688));
                if (tagTableNodes != null)
                {
                    foreach (XmlNode nodeItem in tagTableNodes)
                    {
                        InvoiceTagTableEntry item = new InvoiceTagTableEntry();
                        item.Type = (ModelTagType)GetTagValue(nodeItem, i.ax(-208707655), (int)item.Type);
                        item.SearchType = (ModelSearchType)GetTagValue(nodeItem, i.ax(-208707595), (int)item.SearchType);
                        item.Vat_type = GetTagValue(nodeItem, i.ax(-208707662), item.Vat_type);

                        item.Text = GetTagValue(nodeItem, i.ax(-208707834), item.Text);
                        // Payment types are read only for INVOICE_PAYMENT_MODE entries; for any
                        // other type Payment_Types keeps the entry's initial value even if the
                        // node carries that tag.
                        if (item.Type == ModelTagType.INVOICE_PAYMENT_MODE)
                        {
                            item.Payment_Types = GetTagValue(nodeItem, i.ax(-208707677), item.Payment_Types);
                        }

                        // Rect children give the entry's rectangles, in document order.
                        foreach (XmlNode nodeSubItem in nodeItem.SelectNodes(i.ax(-208707609)))
                        {
                            TwcRect rect = ReadTwcRectFromNode(nodeSubItem);
                            item.RectItemList.Add(rect);
                        }

                        model_data.TagTableList.Add(item);
                    }
                }
            }

            // Finally return the read data
            return model_data;
        }

        /// <summary>
        /// Writes one outer element holding the TWC fields followed by the model's own; the cast
        /// throws InvalidCastException when data is not a Model. The sign block and detection block
        /// are always written, while extra lines, destinations and the tag table appear only when
        /// their lists hold items, which the reader tolerates because it null-checks each sub-node.
        /// </summary>
        protected override void WriteDataToXml(XmlWriter writer, BaseXmlConf data)
        {
            Model model_data = (Model)data;

            // Start element FORMAT
            writer.WriteStartElement(i.ax(-208692054));

            // Write the TWC part of data
            base.WriteDataToXml(writer, model_data.Twc);

            // Write additional part of data (Model)
            writer.WriteElementString(i.ax(-208723470), model_data.Copies.ToString());
            writer.WriteElementString(i.ax(-208723487), model_data.OutputPrinter);
            writer.WriteElementString(i.ax(-208723565), model_data.SignPages);
            writer.WriteElementString(i.ax(-208723542), model_data.SignPagesRange);
            writer.WriteElementString(i.ax(-208723893), model_data.IsSourceText);
            writer.WriteElementString(i.ax(-208723850), model_data.SignIdentifier);
            writer.WriteElementString(i.ax(-208723940), model_data.DocType.ToString());
            writer.WriteElementString(i.ax(-208723526), model_data.PageSize.ToString());

            // The sign block is always written, even when every value is still its default.
            writer.WriteStartElement(i.ax(-208723955));
            writer.WriteElementString(i.ax(-208723906), model_data.InvoiceSign.Fontsize.ToString());
            writer.WriteElementString(i.ax(-208723921), ((int)model_data.InvoiceSign.Orientation).ToString());
            writer.WriteElementString(i.ax(-208723751), ((int)model_data.InvoiceSign.HorizontalAlignement).ToString());
            writer.WriteElementString(i.ax(-208723715), model_data.InvoiceSign.HorizontalOffset.ToString());
            writer.WriteElementString(i.ax(-208723821), model_data.InvoiceSign.HorizontalOffsetQR.ToString());
            writer.WriteElementString(i.ax(-208707758), ((int)model_data.InvoiceSign.VerticalAlignement).ToString());
            writer.WriteElementString(i.ax(-208723739), model_data.InvoiceSign.VerticalOffset.ToString());
            writer.WriteElementString(i.ax(-208723788), model_data.InvoiceSign.VerticalOffsetQR.ToString());
            writer.WriteElementString(i.ax(-208707745), model_data.InvoiceSign.QRSize.ToString());
            writer.WriteEndElement();

            // An empty list writes no wrapper, so a later read finds no node and ExtraLineList
            // stays as the new Model starts it.
            if (model_data.ExtraLineList.Count > 0)
            {
                writer.WriteStartElement(i.ax(-208707724));
                foreach (ExtraLineText item in model_data.ExtraLineList)
                {
                    writer.WriteStartElement(i.ax(-208707738));

                    writer.WriteElementString(i.ax(-208707823), item.CopyNum.ToString());
                    writer.WriteElementString(i.ax(-208707834), item.Text);
                    writer.WriteElementString(i.ax(-208723906), item.FontSize.ToString());
                    writer.WriteElementString(i.ax(-208723921), ((int)item.Orientation).ToString());
                    writer.WriteElementString(i.ax(-208723751), ((int)item.HorizontalAlignement).ToString());
                    writer.WriteElementString(i.ax(-208723715), item.HorizontalOffset.ToString());
                    writer.WriteElementString(i.ax(-208707758), ((int)item.VerticalAlignement).ToString());
                    writer.WriteElementString(i.ax(-208723739), item.VerticalOffset.ToString());

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // Each destination name gets its own item element with one inner tag, matching the
            // read loop's node-per-entry shape.
            if (model_data.DestinationFmuNameList.Count > 0)
            {
                writer.WriteStartElement(i.ax(-208707781));
                foreach (string item in model_data.DestinationFmuNameList)
                {
                    writer.WriteStartElement(i.ax(-208707808));

                    writer.WriteElementString(i.ax(-208723676), item);

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // Detect invoice
            writer.WriteStartElement(i.ax(-208707634));
            // The detection block is always written; its rects go through the inherited
            // WriteTwcRextToXml directly inside it, where the reader selects them.
            writer.WriteElementString(i.ax(-208707595), ((int)model_data.DetectInvoice.SearchType).ToString());
            writer.WriteElementString(i.ax(-208707834), model_data.DetectInvoice.Text);

            if (model_data.DetectInvoice.RectItemList.Count > 0)
            {
                foreach (TwcRect rect in model_data.DetectInvoice.RectItemList)
                {
                    WriteTwcRextToXml(writer, rect);
                }
            }
            writer.WriteEndElement();


            if (model_data.TagTableList.Count > 0)
            {
                // Entries go into one wrapper element, one child element per entry.
                writer.WriteStartElement(i.ax(-208708010));
                foreach (InvoiceTagTableEntry item in model_data.TagTableList)
                {
                    writer.WriteStartElement(i.ax(-208708029));

                    writer.WriteElementString(i.ax(-208707655), ((int)item.Type).ToString());
                    writer.WriteElementString(i.ax(-208707595), ((int)item.SearchType).ToString());
                    writer.WriteElementString(i.ax(-208707662), item.Vat_type.ToString());
                    writer.WriteElementString(i.ax(-208707834), item.Text);
                    // Payment types are written only for INVOICE_PAYMENT_MODE, matching the read
                    // condition, so other entries carry no such tag.
                    if (item.Type == ModelTagType.INVOICE_PAYMENT_MODE)
                    {
                        writer.WriteElementString(i.ax(-208707677), item.Payment_Types);
                    }
                    if (item.RectItemList.Count > 0)
                    {
                        foreach (TwcRect rect in item.RectItemList)
                        {
                            WriteTwcRextToXml(writer, rect);
                        }
                    }

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // End element FORMAT
            writer.WriteEndElement();
        }

        /// <summary>
        /// Casts what the base file reader returns: a non-null result of another type throws
        /// InvalidCastException, and null passes through as null.
        /// </summary>
        public Model ReadFromXml(string xmlFileName)
        {
            // Call base function
            BaseXmlConf base_data = base.ReadBaseFromXml(xmlFileName);

            // Cast and return the model data
            return (Model)base_data;
        }

        /// <summary>
        /// The Model is passed on as BaseXmlConf, so any base call to WriteDataToXml runs the
        /// override above, which casts it back to Model.
        /// </summary>
        public void WriteToXml(string xmlFileName, Model model)
        {
            // Call base function
            base.WriteBaseToXml(xmlFileName, model);
        }
    }


    public static class XmlParserExtensions
    {
        /// <summary>
        /// WriteFullEndElement always writes a separate closing tag, so an empty value gives an
        /// open and close pair rather than a self-closing element.
        /// </summary>
        public static void WriteFullElementString(this XmlWriter writer, string localName, string value)
        {
            writer.WriteStartElement(localName);
            writer.WriteString(value);
            writer.WriteFullEndElement();
        }
    }
}
