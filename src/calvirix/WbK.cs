using System.Globalization;

namespace calvirix
{
    /// <summary>
    /// Writes one XML element, &lt;tag&gt;value&lt;/tag&gt;, to a buffer. The value is XML-escaped;
    /// an empty value gives an empty element.
    /// </summary>
    internal static class WbK
    {
        public static int q(BitPad output, string tag, string value)
        {
            output.p("<");
            output.p(tag);
            output.p(">");
            output.p(Escape(value));
            output.p("</");
            output.p(tag);
            output.p(">");
            return 0;
        }

        public static int h(BitPad output, string tag, int value)
        {
            return q(output, tag, value.ToString(CultureInfo.InvariantCulture));
        }

        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }
    }
}
