/*
 * Finds text and values by position in rendered receipt text that has been split into lines on
 * '\n'. The public static methods only forward to private helpers. The search helpers report a
 * match as CoorX, the column within a line, and CoorY, the line number. The word helpers cut one
 * word out of a single line around a given column; the cut depends on the alignment value and on a
 * separator taken from ConstStrings. A date helper widens a span to the surrounding separators so
 * that a value made of several pieces comes back whole. No state is kept, and the word helpers
 * catch their own exceptions and report failure as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common.Xml;
using System.Timers;
using Torvemex.VFDBox.Core.Common;
using Torvemex.VFDBox.Core.Logging;
using System.Drawing;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// This class is used when monitor is switched on
    /// </summary>
    public class TextCapture
    {        
        public TextCapture()
        {

        }

        /// <summary>
        /// Splits only on '\n', so lines from "\r\n" text keep a trailing '\r', though the columns
        /// before it are unaffected. An empty string gives one empty line.
        /// </summary>
        private static string[] ToRenderLines(string TwcXML)
        {
            return TwcXML.Split('\n');
        }

        /// <summary>
        /// Get Rendered Lines for TwcXML
        /// </summary>
        /// <param name="strTWCRenderedText"></param>
        /// <returns></returns>
        public static string[] GetTwcTextAsLines(string strTWCRenderedText)
        {
            return ToRenderLines(strTWCRenderedText);
        }

        /// <summary>
        /// Get Text locatins to draw Rectangle Box
        /// Note: This function is called when there are no double qoutes in Text
        /// </summary>
        /// <param name="renderLines"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        private static  TwcTextRect FindTextRectangle(string[] renderLines,string strText)
        {
            // Returns the first occurrence, scanning lines top to bottom, or null when no line
            // contains strText. Example: for the lines "TOTAL 10.00" and "VAT 1.00", searching
            // "VAT" gives CoorX 0 and CoorY 1. String.IndexOf(string) compares using the current
            // culture.
            TwcTextRect objTextRect = null;
            for (int x = 0; x < renderLines.Length; x++)
            {
                int indx = renderLines[x].IndexOf(strText);
                if (indx >= 0)
                {
                    objTextRect = new TwcTextRect();
                    objTextRect.CoorX = indx;
                    objTextRect.CoorY = x;
                    break;
                }
            }

            return objTextRect;
        }

        /// <summary>
        /// Get Text locatins to draw Rectangle Box
        /// Note: This function is called when user wants to monitor on Unique string
        /// which is recurred again and has double quotes
        /// </summary>
        /// <param name="renderLines"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        private static List<TwcTextRect> FindTextRectangles(string[] renderLines, string strText)
        {
            // Only the first line that contains strText is used, and at most two matches are
            // reported from it. The loop breaks after that line whether or not a second match
            // exists, and an empty list means no line matched.
            List<TwcTextRect> objTextRect = new List<TwcTextRect>();
            for (int x = 0; x < renderLines.Length; x++)
            {
                string strLine = renderLines[x];
                int indx = strLine.IndexOf(strText);
                if (indx >= 0)
                {
                    TwcTextRect objTwcTextRect = new TwcTextRect();
                    objTwcTextRect.CoorX = indx;
                    objTwcTextRect.CoorY = x;
                    objTextRect.Add(objTwcTextRect);

                    //look for second
                    int indx2 = strLine.Substring(indx + strText.Length).IndexOf(strText);
                    if (indx2 < 0)
                        break;

                    objTwcTextRect = new TwcTextRect();
                    // indx2 counts from the end of the first match, so it is shifted back into
                    // line columns. Example: in "ab ab" searching "ab", indx is 0, the remainder "
                    // ab" gives indx2 1, and CoorX becomes 0 + 2 + 1 = 3. Overlapping matches are
                    // not found because the remainder starts after the whole first match.
                    objTwcTextRect.CoorX = (indx + strText.Length + indx2);
                    objTwcTextRect.CoorY = x;
                    objTextRect.Add(objTwcTextRect);
                    break;
                }
            }
            return objTextRect;
        }

        /// <summary>
        /// Get Text locatins to draw Rectangle Box from User Selected Start Index
        /// </summary>
        /// <param name="renderLines"></param>
        /// <param name="strText"></param>
        /// <param name="startIndexOfText"></param>
        /// <returns></returns>
        private static TwcTextRect GetStringTextRectangle(string[] renderLines, string strText, int startIndexOfText)
        {
            TwcTextRect objTextRect = null;                
            int indx = renderLines[startIndexOfText].IndexOf(strText);
            if (indx >= 0)
            {
                objTextRect = new TwcTextRect();
                objTextRect.CoorX = indx;
                objTextRect.CoorY = startIndexOfText;
            }
            return objTextRect;
        }

        /// <summary>
        /// This function is used get the need to draw box locations for strText
        /// </summary>
        /// <param name="renderLines"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static List<TwcTextRect> GetStringTextRectangles(string[] renderLines, string strText)
        {
            // Returns an empty list, never null, when nothing matches.
            return FindTextRectangles(renderLines, strText);
        }

        /// <summary>
        /// This function is used get the need to draw box locations for strText    
        /// </summary>
        /// <param name="renderLines"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static TwcTextRect GetStringTextRectangle(string[] renderLines, string strText)
        {
            // Returns null when nothing matches, so callers must check it before reading CoorX or
            // CoorY.
            return FindTextRectangle(renderLines, strText);
        }

        /// <summary>
        /// This function is used get the Word located at particular index
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="index"></param>
        /// <param name="objVAlign"></param>
        /// <returns></returns>
        private static bool FindWordAtIndex(string strTemp, int index, ValueTextAlign objVAlign, out string strWord, bool bIsNumeric = false)
        {
            bool bRet = false;
            strWord = string.Empty;
            try
            {
                if (strTemp.Length == 1)
                {
                    strWord = strTemp;
                    return true;
                }

                string strLeft = strTemp.Substring(0, index);
                string strRight = strTemp.Substring(index, strTemp.Length - index);
                string spacetext = bIsNumeric ? ConstStrings.wordSplitStringsForDate : ConstStrings.wordSplitStringsForNumeric;
                int idx = 0;

                switch (objVAlign)
                {
                    case ValueTextAlign.RIGHT:
                        {
                            if (strTemp.Length > (index + 1))
                            {
                                strTemp = strTemp.Remove(index + 1);
                            }
                            strTemp = strTemp.Trim();                            
                            if (strTemp.Contains(' '))                                
                            {
                                strWord = strTemp.Remove(0, strTemp.LastIndexOf(' ') + 1);
                            }
                            else
                                strWord = strTemp;
                        }
                        break;
                    case ValueTextAlign.LEFT:
                        {
                            if (strTemp.Length > (index + 1))
                            {
                                strTemp = strTemp.Remove(0, index);
                                strTemp = strTemp.Trim();
                                if (strTemp.Contains(' '))
                                    strWord = strTemp.Remove(strTemp.IndexOf(' '));
                                else
                                    strWord = strTemp;
                            }
                            else
                            {
                                strTemp = strTemp.Trim();
                                if (strTemp.Contains(' '))
                                    strWord = strTemp.Remove(0, strTemp.LastIndexOf(' '));
                                else
                                    strWord = strTemp;
                            }
                                
                        }
                        break;
                    case ValueTextAlign.CENTRE:
                        {
                            char cText = strTemp.ElementAt(index);
                            if (bIsNumeric && char.IsWhiteSpace(cText))
                            {
                                strWord = string.Empty;
                            }
                            if (strLeft.Contains(spacetext))
                            {
                                idx = strLeft.LastIndexOf(spacetext);
                                strWord = strWord + strLeft.Remove(0, idx+1);
                            }
                            else
                            {
                                strWord = strWord + strLeft;
                            }

                            if (strRight.Contains(spacetext))
                            {
                                idx = strRight.IndexOf(spacetext);
                                strWord = strWord + strRight.Remove(idx);
                            }
                            else
                            {
                                strWord = strWord + strRight;
                            }
                        }
                        break;
                }
                if (!string.IsNullOrWhiteSpace(strWord))
                {
                    bRet = true;
                }
            }
            catch (Exception e)
            {

            }
            return bRet;
        }

        /// <summary>
        /// Finds the word at a particular index, always splitting on the date word separator
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="index"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <param name="bIsNumeric"></param>
        /// <returns></returns>
        private static bool FindWordAtparticularIndex2(string strTemp, int index, ValueTextAlign objVAlign, out string strWord, bool bIsNumeric = false)
        {            
            // A one-character line is returned as the word whatever the index. Otherwise the line
            // is cut at index into strLeft and strRight. An index below 0 or above the length
            // makes Substring throw, and the catch turns that into false. The result is true only
            // when the word has a non-whitespace character.
            bool bRet = false;
            strWord = string.Empty;
            try
            {
                if (strTemp.Length == 1)
                {
                    strWord = strTemp;
                    return true;
                }

                string strLeft = strTemp.Substring(0, index);
                string strRight = strTemp.Substring(index, strTemp.Length - index);
                // The separator here is always the date one, whatever bIsNumeric says, and it is
                // used only in the CENTRE case.
                string spacetext = ConstStrings.wordSplitStringsForDate;
                int idx = 0;

                switch (objVAlign)
                {
                    // RIGHT treats index as the last column of the value: the line is cut after
                    // it, trimmed, and the last space-separated word is kept. Example: "QTY 12.50
                    // X" with index 8 becomes "QTY 12.50", and the word is "12.50".
                    case ValueTextAlign.RIGHT:
                        {
                            if (strTemp.Length > (index + 1))
                            {
                                strTemp = strTemp.Remove(index + 1);
                            }
                            strTemp = strTemp.Trim();
                            if (strTemp.Contains(' '))
                            {
                                strWord = strTemp.Remove(0, strTemp.LastIndexOf(' ') + 1);
                            }
                            else
                                strWord = strTemp;
                        }
                        break;
                    // LEFT treats index as the first column of the value: text before it is
                    // dropped, the rest is trimmed, and everything from the first space on is
                    // removed. Example: "QTY 12.50 X" with index 4 gives "12.50 X" and then
                    // "12.50". When index is at or past the last column, the whole trimmed line is
                    // used and only the text from its last space on is kept.
                    case ValueTextAlign.LEFT:
                        {
                            if (strTemp.Length > (index + 1))
                            {
                                strTemp = strTemp.Remove(0, index);
                                strTemp = strTemp.Trim();
                                if (strTemp.Contains(' '))
                                    strWord = strTemp.Remove(strTemp.IndexOf(' '));
                                else
                                    strWord = strTemp;
                            }
                            else
                            {
                                strTemp = strTemp.Trim();
                                if (strTemp.Contains(' '))
                                    strWord = strTemp.Remove(0, strTemp.LastIndexOf(' '));
                                else
                                    strWord = strTemp;
                            }

                        }
                        break;
                    // CENTRE joins the part of strLeft after its last separator with the part of
                    // strRight before its first separator, so the word can extend both ways from
                    // index. ElementAt throws when index equals the line length, which ends in
                    // false.
                    case ValueTextAlign.CENTRE:
                        {
                            char cText = strTemp.ElementAt(index);
                            if (bIsNumeric && char.IsWhiteSpace(cText))
                            {
                                strWord = string.Empty;
                            }
                            if (strLeft.Contains(spacetext))
                            {
                                idx = strLeft.LastIndexOf(spacetext);
                                strWord = strWord + strLeft.Remove(0, idx + 1);
                            }
                            else
                            {
                                strWord = strWord + strLeft;
                            }

                            if (strRight.Contains(spacetext))
                            {
                                idx = strRight.IndexOf(spacetext);
                                strWord = strWord + strRight.Remove(idx);
                            }
                            else
                            {
                                strWord = strWord + strRight;
                            }
                        }
                        break;
                }
                if (!string.IsNullOrWhiteSpace(strWord))
                {
                    bRet = true;
                }
            }
            catch (Exception e)
            {

            }
            return bRet;
        }

        /// <summary>
        /// This function is used to get required strings from multiword strings
        /// </summary>
        /// <param name="TargetLine"></param>
        /// <param name="StartIndex"></param>
        /// <param name="EndIndex"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <param name="bIsNumeric"></param>
        private static bool FindWordBetweenIndexes(string TargetLine, int StartIndex, int EndIndex, ValueTextAlign objVAlign, out string strWord, bool bIsNumeric)
        {
            // Widens StartIndex back to just after the nearest separator and EndIndex forward to
            // just before the next one, then returns the first separator-free piece of that span,
            // trimmed. bIsNumeric true selects the date separator and false the numeric one.
            // Example with a one-character separator written here as '|': the line "AB|1234|CD"
            // with StartIndex 4 and EndIndex 5. The start moves to 3; the tail from 5 is "34|CD"
            // with the separator at 2, so EndIndex becomes 6, and the span 3..6 gives "1234".
            bool bRet = false;
            strWord = string.Empty;
            try
            {
                string out_new_string = string.Empty;

                string spacetext = bIsNumeric ? ConstStrings.wordSplitStringsForDate : ConstStrings.wordSplitStringsForNumeric;

                // A start past the last column returns false without logging; a negative start
                // makes Substring throw, and the catch logs it.
                if (StartIndex > (TargetLine.Length - 1))
                    return false;
    
                //Find closest string length from start index
                int TokenStartIndex = TargetLine.Substring(0, StartIndex + 1).LastIndexOf(spacetext);
    
                // A separator at column 0 is treated like no separator: the span starts at column
                // 0 and the split below drops the leading separator.
                if ( TokenStartIndex > 0)
                {
                    StartIndex = TokenStartIndex + 1;
                }
                else
                {
                    StartIndex = 0;
                }
    
                // Find closest string length end index
                bool bwhiteSpaceSpecialCase = false;
                // An end beyond the line is clamped to the last column, and the tail searched for
                // a separator is then just the final character.
                if (EndIndex > (TargetLine.Length - 1))
                {
                    EndIndex = TargetLine.Length - 1;
                    bwhiteSpaceSpecialCase = true;
                }
                string whiteSpaceSpecialTrim = string.Empty;
                if (bwhiteSpaceSpecialCase)
                    whiteSpaceSpecialTrim = TargetLine.Substring(EndIndex);
                else
                    whiteSpaceSpecialTrim = TargetLine.Substring(EndIndex, TargetLine.Length - EndIndex);
                int indexOfToken = whiteSpaceSpecialTrim.IndexOf(spacetext);

                // With the numeric separator, EndIndex moves only when the character before it is
                // not whitespace. EndIndex 0 makes ElementAt(-1) throw, and the method then
                // returns false.
                if (indexOfToken > 0)
                {
                    if (spacetext == ConstStrings.wordSplitStringsForNumeric)
                    {
                        if (!char.IsWhiteSpace(TargetLine.ElementAt(EndIndex - 1)))
                            EndIndex = EndIndex + (indexOfToken - 1);
                    }
                    else
                        EndIndex = EndIndex + (indexOfToken - 1);
                }
                else if (indexOfToken == -1 )
                {
                    // With no separator after EndIndex, the span runs to the last column of the
                    // line. A separator exactly at EndIndex (indexOfToken 0) leaves EndIndex
                    // unchanged, so that separator falls inside the span and the split removes it.
                    EndIndex = EndIndex + whiteSpaceSpecialTrim.Length - 1;
                }

                out_new_string = TargetLine.Substring(StartIndex, (EndIndex - StartIndex) + 1);
    
                // If the widened span still contains a separator, only the first non-empty piece
                // is kept, so a span covering two words yields the left one.
                if (out_new_string.IndexOf(spacetext) > -1)
                {
                    var spaceExplodedValue = out_new_string.Split(new string[] { spacetext }, StringSplitOptions.RemoveEmptyEntries);
                    if (spaceExplodedValue.Length > 0)
                        out_new_string = spaceExplodedValue[0];
                }

                if (!string.IsNullOrWhiteSpace(out_new_string))
                {
                    bRet = true;
                    strWord = out_new_string.Trim();
                }
            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage("Exception while FindWordAtparticularIndexImproved :" + e.Message);
            }

            return bRet;
        }

        /// <summary>
        /// This function find the word at particular index
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="index"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <param name="bIsNumeric"></param>
        /// <returns></returns>
        public static bool FindWordAtparticularIndex(string strTemp, int index, ValueTextAlign objVAlign, out string strWord, bool bIsNumeric = false)
        {
            // Forwards to FindWordAtparticularIndex2, so the CENTRE case uses the date separator
            // even when bIsNumeric is false.
            return FindWordAtparticularIndex2(strTemp, index, objVAlign, out strWord, bIsNumeric);
        }

        /// <summary>
        /// This function is used to get required strings from multiword strings
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="StartIndex"></param>
        /// <param name="EndIndex"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <param name="bIsNumeric"></param>
        public static bool FindWordAtparticularIndexImproved(string strTemp, int StartIndex, int EndIndex, ValueTextAlign objVAlign, out string strWord, bool bIsNumeric = false)
        {
            // Returns false with an empty strWord when nothing non-blank is found.
            return FindWordBetweenIndexes(strTemp, StartIndex, EndIndex, objVAlign, out strWord, bIsNumeric);
        }

        /// <summary>
        /// This function is used to find the Date in the capture mode, since it can contain '-' in MIddle
        /// This is a special case, we need to get the date with Time stamp
        /// </summary>
        /// <param name="TokenX"></param>
        /// <param name="TokenValueX"></param>
        /// <param name="TokenValueLength"></param>
        /// <param name="TargetLine"></param>
        /// <param name="Token"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <returns></returns>
        private static bool FindDateInLine(int TokenX, int TokenValueX, int TokenValueLength, string TargetLine, string Token, ValueTextAlign objVAlign, out string strWord)
        {
            // Builds a span that starts at the smaller of TokenX and TokenValueX and is as long as
            // the longer of Token and the value. Each end that falls inside a word is then widened
            // to the nearest date separator, and the span is returned trimmed. Example: TokenX 0,
            // TokenValueX 5, a Token of length 4 and a value of length 8 give StartIndex 0 and
            // EndIndex 8.
            bool bRet = false;
            strWord = string.Empty;
            try
            {
                string out_new_string = string.Empty;

                string spaceSplitWordGroupstring = ConstStrings.wordSplitStringsForDate;

                var lineWords = TargetLine.Split(new string[] { spaceSplitWordGroupstring }, StringSplitOptions.RemoveEmptyEntries);

                // A line with fewer than three separated pieces is handed back whole in strWord
                // while the method returns false.
                if (lineWords.Length < 3)
                {
                    strWord = TargetLine;
                    return bRet;
                }

                int StartIndex = 0;
                int EndIndex = 0;
                if (TokenX < TokenValueX)
                    StartIndex = TokenX;
                else
                    StartIndex = TokenValueX;
                EndIndex = StartIndex + (Token.Length > TokenValueLength ? Token.Length : TokenValueLength);

                // Check for start substring
                if (!char.IsWhiteSpace(TargetLine.ElementAt(StartIndex)))
                {
                    // A start inside a word moves back to the position of the previous separator
                    // itself, not the character after it, or to column 0 when there is none. That
                    // separator character is therefore in the result unless the final Trim removes
                    // it.
                    int TokenStartIndex = TargetLine.Substring(0, StartIndex).LastIndexOf( ConstStrings.wordSplitStringsForDate);

                    if (TokenStartIndex == -1)
                        StartIndex = 0;
                    else
                        StartIndex = TokenStartIndex;
                }

                // Check for end substring
                if (!char.IsWhiteSpace(TargetLine.ElementAt(EndIndex)))
                {
                    // An end inside a word moves forward to the next separator, which is again
                    // included, or to the last column when none follows. An EndIndex at or past
                    // the line length makes ElementAt throw; the catch logs it and the method
                    // returns false.
                    int indexOfToken = TargetLine.Substring(EndIndex, TargetLine.Length - EndIndex).IndexOf( ConstStrings.wordSplitStringsForDate);

                    if (indexOfToken == -1)
                        EndIndex = TargetLine.Length - 1;
                    else
                        EndIndex = EndIndex + indexOfToken;
                }

                // The length EndIndex - StartIndex + 1 makes both ends inclusive.
                out_new_string = TargetLine.Substring(StartIndex, (EndIndex - StartIndex) + 1).Trim();
                if (!string.IsNullOrWhiteSpace(out_new_string))
                {
                    bRet = true;
                    strWord = out_new_string;
                }
            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage("Exception while FindDateAtparticularIndexMultiWords :" + e.Message);
            }
            return bRet;
        }

        /// <summary>
        /// This function is used to find the Date in the capture mode, since it can contain '-' in MIddle
        /// This is a special case, we need to get the date with Time stamp
        /// </summary>
        /// <param name="TokenX"></param>
        /// <param name="TokenValueX"></param>
        /// <param name="TokenValueLength"></param>
        /// <param name="TargetLine"></param>
        /// <param name="Token"></param>
        /// <param name="objVAlign"></param>
        /// <param name="strWord"></param>
        /// <returns></returns>
        public static bool FindDateAtparticularIndexMultiWords(int TokenX, int TokenValueX, int TokenValueLength, string TargetLine, 
            string Token, ValueTextAlign objVAlign, out string strWord)
        {
            // A false result can still carry the whole line in strWord.
            return FindDateInLine(TokenX, TokenValueX, TokenValueLength, TargetLine, Token, objVAlign, out strWord);
        }

    }
}
