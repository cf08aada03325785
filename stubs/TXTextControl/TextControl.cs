/*
 * Stand-in for the TX Text Control word-processing control (namespace TXTextControl), which can't
 * be had here. TextControl is a framework RichTextBox: loading and saving rich and plain text hand
 * on to it, and the HTML output is real HTML made from the text and its character formatting.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>The document formats TextControl can load and save.</summary>
    public enum StreamType
    {
        RichTextFormat,
        PlainText,
        HTMLFormat
    }

    /// <summary>A page size in hundredths of an inch.</summary>
    public class PageSize
    {
        public float Width;
        public float Height;

        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }

    /// <summary>Page margins in hundredths of an inch.</summary>
    public class PageMargins
    {
        public float Left, Top, Right, Bottom;

        public PageMargins(float left, float top, float right, float bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
    }

    /// <summary>What an HTML save writes: the title, formatting, and a fragment or a whole file.</summary>
    public class SaveSettings
    {
        public string DocumentTitle;
        public bool Formatted = true;
        public bool Fragment;
    }

    public class TextControl : RichTextBox
    {
        public PageSize PageSize = new PageSize(850, 1100);
        public PageMargins PageMargins = new PageMargins(100, 100, 100, 100);
        public bool Landscape;

        public void Load(string path, StreamType type)
        {
            if (type == StreamType.PlainText)
                Text = File.ReadAllText(path);
            else
                LoadFile(path, RichTextBoxStreamType.RichText);
        }

        public void Save(string path, StreamType type, SaveSettings settings = null)
        {
            if (type == StreamType.HTMLFormat)
                File.WriteAllText(path, ToHtml(settings ?? new SaveSettings()), Encoding.UTF8);
            else if (type == StreamType.PlainText)
                File.WriteAllText(path, Text);
            else
                SaveFile(path, RichTextBoxStreamType.RichText);
        }

        /// <summary>Each line becomes a paragraph; with formatting, runs of equal font and colour
        /// become spans with inline style; a fragment leaves out html, head and body.</summary>
        public string ToHtml(SaveSettings settings)
        {
            StringBuilder sb = new StringBuilder();
            if (!settings.Fragment)
                sb.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n<title>")
                  .Append(WebUtility.HtmlEncode(settings.DocumentTitle ?? "")).Append("</title>\r\n</head>\r\n<body>\r\n");
            int selStart = SelectionStart, selLength = SelectionLength;
            int nPos = 0;
            foreach (string strLine in Text.Split('\n'))
            {
                sb.Append("<p>");
                int i = 0;
                while (i < strLine.Length)
                {
                    int j = i + 1;
                    string strStyle = settings.Formatted ? StyleAt(nPos + i) : null;
                    while (j < strLine.Length && (!settings.Formatted || StyleAt(nPos + j) == strStyle))
                        j++;
                    string strRun = WebUtility.HtmlEncode(strLine.Substring(i, j - i));
                    if (string.IsNullOrEmpty(strStyle))
                        sb.Append(strRun);
                    else
                        sb.Append("<span style=\"").Append(strStyle).Append("\">").Append(strRun).Append("</span>");
                    i = j;
                }
                sb.Append("</p>\r\n");
                nPos += strLine.Length + 1;
            }
            Select(selStart, selLength);
            if (!settings.Fragment)
                sb.Append("</body>\r\n</html>\r\n");
            return sb.ToString();
        }

        private string StyleAt(int nIndex)
        {
            Select(nIndex, 1);
            Font font = SelectionFont ?? Font;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("font-family:'{0}';font-size:{1}pt", font.FontFamily.Name, font.SizeInPoints);
            if (font.Bold) sb.Append(";font-weight:bold");
            if (font.Italic) sb.Append(";font-style:italic");
            if (font.Underline) sb.Append(";text-decoration:underline");
            Color color = SelectionColor;
            if (color.ToArgb() != Color.Black.ToArgb())
                sb.AppendFormat(";color:#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
            return sb.ToString();
        }
    }
}
