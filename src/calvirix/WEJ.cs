using System;
using Tj;
using gC;

namespace calvirix
{
    internal sealed class WEJ
    {
        
        public WEJ()
        {            
        }

        /// <summary>
        /// Returns the value at the given path, or an empty string when the path is missing.
        /// </summary>
        public string L(Cu doc, string path)
        {

            if (doc.vY(path))
            {

                try
                {

                    doc.vH(path);
                    return doc.cW();
                }
                catch (ru)
                {

                    return "";
                }
            }
            else
                return "";
        }

        /// <summary>
        /// Returns the value at the given path as an integer.
        /// </summary>
        public int J(Cu doc, string path)
        {

            // A missing path reads as an empty string and so gives 0.
            return (o(L(doc, path)));
        }

        /// <summary>
        /// Returns true when the value at the given path starts with 1, Y, y, t or T.
        /// </summary>
        public bool i(Cu doc, string path)
        {

            string value = L(doc, path);

            // An empty value is treated as false.
            switch (value.Length == 0 ? '\0' : value[0])
            {

                case '1':
                case 'Y':
                case 'y':
                case 't':
                case 'T':
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the text of the element at the given path, or an empty string on failure.
        /// </summary>
        public string p(Cu doc, string path)
        {

            try
            {

                doc.vH(path);
                return doc.cF();
            }
            catch (ru)
            {
                return "";
            }
        }

        /// <summary>
        /// Copies the value at the given path into the given buffer.
        /// </summary>
        public int h(Cu doc, string path, BitPad buffer)
        {

            doc.vH(path);

            return buffer.k(doc.cW());
        }

        /// <summary>
        /// Returns the value at the path formed by putting the one-based index into the path pattern.
        /// </summary>
        public string F(Cu doc, string pattern, int index)
        {

            // The index is zero-based here and written one-based into the path, so index 0 fills
            // the placeholder with "1".
            string path = Y(pattern, new int[] { index + 1 });

            return L(doc, path);
        }

        /// <summary>
        /// Returns the value of the key under the given parent path, or under the root element when the parent path is empty.
        /// </summary>
        public string n(Cu doc, string parent, string key)
        {

            WbJ path = new WbJ();

            // With an empty parent the path starts at the root element's name; if the root cannot
            // be selected the result is an empty string.
            if (parent.Length == 0)
            {

                try
                {
                    doc.vH("/");
                }
                catch (ru)
                {

                    return "";
                }

                path.cb("/");
                path.cb(doc.cE());
            }
            else
                path.cb(parent);

            path.cb(key);

            return L(doc, path.i());
        }

        /// <summary>
        /// Replaces each placeholder in the pattern with the next number of the given array.
        /// </summary>
        public static string Y(string pattern, int[] values)
        {

            string[] s = new string[values.Length];

            for (int i = 0; i < values.Length; i++)
            {

                s[i] = (values[i]).ToString();
            }

            return (E(pattern, s));
        }

        /// <summary>
        /// Replaces each placeholder (a percent sign and the character after it) with the next string of the given array.
        /// </summary>
        public static string E(string pattern, string[] values)
        {

            string r = "";
            int j = 0;

            for (int i = 0; i < pattern.Length; i++)
            {

                if (pattern[i].Equals('%'))
                {

                    // Placeholders beyond the array length are dropped. A percent sign at the end
                    // of the pattern is dropped as well.
                    if (j < values.Length)
                        r += values[j];

                    i++;
                    j++;
                }
                else r += "" + pattern[i];
            }

            return r;
        }

        /// <summary>
        /// Returns the integer value of the given string.
        /// Parsing stops at the first character that is not a digit; a string that is not numeric returns 0.
        /// </summary>
        public int o(string text)
        {

            if (text == null || text.Length == 0) return 0;

            int r;
            int s = 1;
            int i = 0;

            if ('-' == text[0])
            {

                s = -1;
                i++;
            }

            for (r = 0; i < text.Length; i++)
            {

                if (text[i] < '0' || text[i] > '9') return s * r;

                // Has no overflow check; very long digit strings wrap around.
                r = 10 * r + ((text[i]) - '0');
            }

            return s * r;
        }
    }
}
