/*
 * Decides whether a captured invoice matches a layout model's detection rule. MatchesTemplate
 * branches on the model's search type. A None search always matches. A text search looks for the
 * model text inside the invoice's rendered text. A rect search needs every template rectangle to
 * have an invoice rectangle near its position whose text contains the overlap of the model text
 * and that template rectangle's text. FindOverlap and IsNearby supply those two checks.
 */
using System;
using Torvemex.VFDBox.Common.Xml;

internal sealed class InvoiceMatcher
{
    private PointScaler scaler;
    private Model model;

    public InvoiceMatcher(Model model)
    {
        scaler = new PointScaler();
        this.model = model;
    }

    /// <summary>
    /// Returns the longest shared piece found by several checks in turn: one string inside the
    /// other, then a suffix of first that starts second, then a prefix of first that ends second.
    /// It returns null when nothing is shared.
    /// </summary>
    private string FindOverlap(string first, string second)
    {
        string overlap = null;
        if (first == null || first.Length <= 0 || second == null || second.Length <= 0)
        {
            return null;
        }
        // A match at index 0 is not taken here, but the suffix loop below still returns the whole
        // of first when second starts with it, so equal strings also come back whole.
        if (second.IndexOf(first) > 0)
        {
            return first;
        }
        if (first.IndexOf(second) >= 0)
        {
            return second;
        }
        // Suffixes are tried from longest to shortest. For example, with first "INVOICE NO" and
        // second "NO 123", the loop reaches "NO" before "O" and returns "NO".
        for (int i = 0; i < first.Length; i++)
        {
            string suffix = first.Substring(i);
            if (second.StartsWith(suffix))
            {
                overlap = suffix;
                break;
            }
        }
        if (overlap != null)
        {
            return overlap;
        }
        // Prefixes are also tried from longest to shortest. Second sitting at the start of first,
        // such as "ABCD" and "AB", is already returned whole by the check above.
        for (int length = first.Length; length > 0; length--)
        {
            string prefix = first.Substring(0, length);
            if (second.EndsWith(prefix))
            {
                overlap = prefix;
                break;
            }
        }
        if (overlap != null)
        {
            return overlap;
        }
        return null;
    }

    public bool MatchesTemplate(Twc invoice)
    {
        ModelSearchType searchType = model.DetectInvoice.SearchType;
        switch (searchType)
        {
            case ModelSearchType.None:
                // With no search configured, every invoice is accepted.
                return true;
            case ModelSearchType.Text:
                if (invoice.RenderedText.IndexOf(model.DetectInvoice.Text) >= 0)
                {
                    return true;
                }
                // A missing text falls through to the final return false, as does any search type
                // not listed here.
                break;
            case ModelSearchType.Rect:
                foreach (TwcRect templateRect in model.DetectInvoice.RectItemList)
                {
                    bool found = false;
                    // The overlap depends only on the template, so it is the same for every
                    // invoice rectangle. When it is null, no rectangle can match and the method
                    // returns false.
                    string overlap = FindOverlap(model.DetectInvoice.Text, templateRect.Text);
                    foreach (TwcRect invoiceRect in invoice.RectItemList)
                    {
                        // Every invoice rectangle is checked, so one that passes both the position
                        // and the text test anywhere in the list is enough to satisfy this
                        // template rectangle.
                        if (IsNearby(templateRect, invoiceRect) && overlap != null)
                        {
                            if (overlap == invoiceRect.Text || invoiceRect.Text.IndexOf(overlap) >= 0)
                            {
                                found = true;
                            }
                        }
                    }
                    if (!found)
                    {
                        return false;
                    }
                }
                // Only reached once every template rectangle found a match, so a template with no
                // rectangles accepts any invoice.
                return true;
        }
        return false;
    }

    private bool IsNearby(TwcRect expected, TwcRect actual)
    {
        // The width and height are cast to int before taking 20 percent. For example, a width of
        // 150 allows an X gap of up to 30, while a width under 5 gives 0 and requires an exact
        // position.
        int toleranceX = (int)expected.GraphicRect.Width * 20 / 100;
        int toleranceY = (int)expected.GraphicRect.Height * 20 / 100;
        // Only the stored coordinates are compared, so the sizes of the two rectangles never
        // affect the result.
        if (Math.Abs(expected.GraphicRect.CoorX - actual.GraphicRect.CoorX) > toleranceX)
        {
            return false;
        }
        if (Math.Abs(expected.GraphicRect.CoorY - actual.GraphicRect.CoorY) > toleranceY)
        {
            return false;
        }
        return true;
    }
}
