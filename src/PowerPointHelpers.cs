using System;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    public class PowerPointHelpers
    {
        #region TagsHelpers
        public static bool TagExists(Tags tags, string name)
        {
            bool ret = false;
            for (int i = 1; i <= tags.Count; i++)
            {
                // Tag names are compared in upper case, the form the tags are read back in.
                if (tags.Name(i) == name.ToUpper())
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        public static int IndexForTag(Tags tags, string name)
        {
            int ret = -1;
            for (int i = 1; i <= tags.Count; i++)
            {
                if (tags.Name(i) == name.ToUpper())
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        public static string ValueForTag(Tags tags, string name)
        {
            return tags[name.ToUpper()];
        }

        public static void SetValueForTag(Tags tags, string name, string value)
        {
            tags.Add(name, value);
        }

        public static void DeleteTag(Tags tags, string name)
        {
            tags.Delete(name);
        }

        public static string ValueForTag(Shape shape, string name)
        {
            return shape.Tags[name.ToUpper()];
        }

        public static void SetValueForTag(Shape shape, string name, string value)
        {
            shape.Tags.Add(name, value);
        }

        public static void DeleteTag(Shape shape, string name)
        {
            shape.Tags.Delete(name);
        }
        #endregion

        #region Shape Text
        public static string ReadText(Shape shape, int line = 0)
        {
            TextRange tr = shape.TextFrame.TextRange;
            if (line > 0)
            {
                tr = tr.Lines(line, 1);
            }
            return tr.Text;
        }

        public static Shape AddText(Slide slide, string text, float x, float y, float width, float height)
        {
            Shape textbox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, x, y, width, height);
            textbox.TextFrame.TextRange.Text = text;
            return textbox;
        }

        public static Shape AddRectangle(Slide slide, float x, float y, float width, float height)
        {
            Shape rect = slide.Shapes.AddShape (Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, x, y, width, height);
            return rect;
        }

        /// <summary>
        /// Gives 0-based inclusive bounds for a 1-based line split on \r or \v, as the line tags
        /// count them. For "ab\rcd" and line 2, start is 3 and end is 4.
        /// </summary>
        public static void FindLineRange(string text, int line, out int start, out int end)
        {
            int i = line;
            int pos = 0;
            start = 0;
            end = text.Length - 1;
            while (i-- > 0)
            {
                // When line is 1, start stays 0 and end stops at the first break, so the separator
                // is part of the range.
                if (line > 1)
                {
                    start = end + 1;
                }
                end = text.IndexOfAny(new char[] { '\r', (char)0x0B }, pos);
                if (end != -1)
                {
                    pos = end + 1;
                }
                else
                {
                    end = text.Length - 1;
                    break;
                }
            }
        }

        //at the time we're called, we should already have prefix maybe inside content
        //we want to replace somewhere inside this
        //and only between prefix and \r like an overlay size them same
        //if it exists, if it doesn't and we need then create it right after prefix if there is one on same line, on same line if there is no prefix
        public static void WriteText(Shape shape, string text, string prefix = "", int line = 0)
        {
            if (shape.HasTextFrame == MsoTriState.msoTrue)
            {
                bool add_line = false;

                TextRange tr = shape.TextFrame.TextRange;

                //before we find the line, we must make sure there are enough lines.
                //we seem to get the correct ranges for lines even if we use the whole text range.
                //but we want to replace only text between \r and if no \r then until end of text
                char[] sep = { '\r', (char)0x0B };
                string[] sep_line = tr.Text.Split(sep);
                if (line > 0)
                {
                    //check there are enough \r
                    while (sep_line.Length < line)
                    {
                        // Padding lines are added until the text has at least the requested number
                        // of line pieces.
                        tr.InsertAfter("\r ");
                        //re init because we might have caused an extra line skip due to our \r
                        sep_line = tr.Text.Split(sep);
                    }

                    //line is 1 based but .Lines is also 1 based
                    //this is wrong because of \r
                    //this seems more robust to me !
                    int start, end;
                    FindLineRange(tr.Text, line, out start, out end);
                    // Characters uses 1-based positions, so start is shifted by one.
                    tr = tr.Characters(start + 1, end - start + 1);

                    // When the target line is followed by others, its line break has to be put
                    // back after the rewrite.
                    add_line = sep_line.Length > line;
                }

                /* BEFORE */

                int oldlength = tr.Length;
                //instead to use tr.Text = format
                //which destroys all encapsulated formatting !!!!
                //we delete all chars then add a prefix to set text formatting
                //and then reenter the charz one by one
                //this is the way to keep SOME formatting !!!!! OUCH
                for (int i = 0; i < text.Length; i++)
                {
                    //characters offset 1 based, bug in documentation (says it's 0 based)
                    tr.Characters(i + 1, 1).Text = text[i].ToString();
                }

                // Any characters left over from longer old text are cut away.
                if (oldlength > text.Length)
                {
                    //means we're leaving trailing spaces or format ending spaces
                    //cut to clipboard so we don't see any error message
                    //and end must be last char, it seems also that we n eed the length too else we're not cutting
                    //seems to be fixed by using characters offset 1 based
                    try
                    {
                        tr.Characters(text.Length + 1, oldlength - text.Length + 1).Cut();
                    }
                    catch (System.ArgumentException)
                    {
                        //ignore, really an invalid argument !!!! OUCH
                    }
                    catch (Exception)
                    {
                        //normally nothing
                    }
                }

                if (add_line)
                {
                    // Puts back the separator if rewriting the characters overwrote it.
                    if (tr.Text.IndexOf("\r") == -1)
                    {
                        tr.InsertAfter("\r");
                    }
                }

                /* AFTER */

                if (prefix.Length > 0)
                {
                    //add prefix if any
                    tr.InsertBefore(prefix);
                }
            }
        }
        #endregion
        #region shapegetter
        public static Shape GetShapeByName(Shapes shapes, string name)
        {
            foreach (Shape shp_ in shapes)
            {
                //Notice     shape.Name is different from Shape.Tags["NAME"]
                //the first is PowerPoint setting and Shape.Tags is a user extension
                if (shp_.Name == name) return shp_;
            }
            return null;
        }
        #endregion

    }
}
