using System.Globalization;

namespace calvirix
{
    /// <summary>
    /// Writes one XML element, &lt;tag&gt;value&lt;/tag&gt;, to a buffer. The value is XML-escaped;
    /// an empty value gives an empty element.
    /// </summary>
    internal static class WbK
    {
        public static void q(rE output, string tag, string value)
        {
            output.p("<");
            output.p(tag);
            output.p(">");
            output.p(Escape(value));
            output.p("</");
            output.p(tag);
            output.p(">");
        }

        public static void h(rE output, string tag, int value)
        {
            q(output, tag, value.ToString(CultureInfo.InvariantCulture));
        }

        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }
    }
}
