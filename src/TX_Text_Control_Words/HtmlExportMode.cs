/*
 * The HTML text output formats the options dialog's info texts describe: Auto writes a fragment
 * for the clipboard or drag & drop and a document otherwise; the other two always write
 * fragments, with or without formatting.
 */
namespace TX_Text_Control_Words
{
    public enum HtmlExportMode
    {
        Auto,
        FormattedFragment,
        UnformattedFragment
    }
}
