using System;
using System.IO;
using System.Text;
using System.Xml;

namespace calvirix
{
    /// <summary>
    /// XML reader over System.Xml. After the text is parsed, a path selects an element, and the
    /// element's text, name, children and attributes are read from it.
    /// Paths: "/" is the root element; "/Response/Status" names each element from the root down;
    /// "Name[n]" is the n-th child called Name and "[n]" the n-th child of any name (both counted
    /// from 1). Names are matched on their local part, so a prefixed element (s:Envelope) is found
    /// as Envelope. Empty steps ("/A//B/") are ignored.
    /// Errors are thrown as ru: 101 the text is not XML, 102 the path selects no element.
    /// </summary>
    internal sealed class Cu
    {
        private object sync;

        private bool buildDom;

        private bool keepWhitespace;

        private XmlDocument document;

        private XmlElement current;

        /// <summary>
        /// The owner is the object the reader works for; sync is the lock taken while parsing and
        /// selecting.
        /// </summary>
        public Cu(object owner, object sync)
        {
            this.sync = sync != null ? sync : new object();
        }

        /// <summary>
        /// Whether the parsed document is kept for selecting. It must be set before parsing; a
        /// document parsed without it can only be checked for being well formed.
        /// </summary>
        public void vD(bool value)
        {
            buildDom = value;
        }

        /// <summary>
        /// Whether text made only of white space is kept as element text.
        /// </summary>
        public void B(bool value)
        {
            keepWhitespace = value;
        }

        /// <summary>
        /// Parses the text as a whole document, replacing any earlier one. Throws ru 101 when it
        /// is not well-formed XML.
        /// </summary>
        public void vG(string text)
        {
            lock (sync)
            {
                document = null;
                current = null;
                XmlDocument parsed = new XmlDocument();
                parsed.PreserveWhitespace = keepWhitespace;
                parsed.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                // Host payloads may carry control characters; a DOCTYPE is not fetched.
                settings.CheckCharacters = false;
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                try
                {
                    using (XmlReader reader = XmlReader.Create(new StringReader(text != null ? text : ""), settings))
                    {
                        parsed.Load(reader);
                    }
                }
                catch (XmlException e)
                {
                    throw new ru(e, 101, "Invalid XML: " + e.Message);
                }
                if (parsed.DocumentElement == null)
                {
                    throw new ru(101, "Invalid XML: no root element.");
                }
                if (buildDom)
                {
                    document = parsed;
                    current = parsed.DocumentElement;
                }
            }
        }

        /// <summary>
        /// Parses the text as a whole document; the same as vG.
        /// </summary>
        public void vW(string text)
        {
            vG(text);
        }

        /// <summary>
        /// Selects the element at the path. Throws ru 102 when there is none; the selection is
        /// then left unchanged.
        /// </summary>
        public void vH(string path)
        {
            lock (sync)
            {
                XmlElement found = Find(path);
                if (found == null)
                {
                    throw new ru(102, "XPath does not exist: " + path);
                }
                current = found;
            }
        }

        /// <summary>
        /// True when the path selects an element. The selection does not change.
        /// </summary>
        public bool vY(string path)
        {
            lock (sync)
            {
                return Find(path) != null;
            }
        }

        /// <summary>
        /// The text of the selected element: its own text and CDATA content, entities decoded,
        /// without the text of child elements.
        /// </summary>
        public string cW()
        {
            XmlElement element = Selected();
            StringBuilder text = new StringBuilder();
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlText || child is XmlCDataSection || child is XmlWhitespace || child is XmlSignificantWhitespace)
                {
                    text.Append(child.Value);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The selected element as XML markup, its own tags included.
        /// </summary>
        public string cF()
        {
            return Selected().OuterXml;
        }

        /// <summary>
        /// The name (local part) of the selected element.
        /// </summary>
        public string cE()
        {
            return Selected().LocalName;
        }

        /// <summary>
        /// The number of child elements of the selected element.
        /// </summary>
        public int cl()
        {
            return Children(Selected()).Count;
        }

        /// <summary>
        /// The child elements of the selected element, in document order, as Cm items.
        /// </summary>
        public Wbm cV()
        {
            Wbm result = new Wbm();
            foreach (XmlElement child in Children(Selected()))
            {
                result.Add(new Cm(child.LocalName));
            }
            return result;
        }

        /// <summary>
        /// The selected nodes as Ct items holding their markup: the selected element, tags
        /// included.
        /// </summary>
        public Wbm h()
        {
            Wbm result = new Wbm();
            result.Add(new Ct(Selected().OuterXml));
            return result;
        }

        /// <summary>
        /// The name of the selected element's attribute at the index (from 0), or null when there
        /// is no such attribute. Namespace declarations (xmlns) are not attributes here.
        /// </summary>
        public string vc(int index)
        {
            Wbm attributes = Attributes(Selected());
            return index >= 0 && index < attributes.Count ? ((XmlAttribute)attributes[index]).LocalName : null;
        }

        /// <summary>
        /// The value of the selected element's attribute at the index (from 0), or null when there
        /// is no such attribute.
        /// </summary>
        public string vf(int index)
        {
            Wbm attributes = Attributes(Selected());
            return index >= 0 && index < attributes.Count ? ((XmlAttribute)attributes[index]).Value : null;
        }

        /// <summary>
        /// Drops the parsed document; the settings stay.
        /// </summary>
        public void cB()
        {
            lock (sync)
            {
                document = null;
                current = null;
            }
        }

        /// <summary>
        /// Drops the parsed document and puts the settings back to their defaults.
        /// </summary>
        public void i()
        {
            cB();
            buildDom = false;
            keepWhitespace = false;
        }

        private XmlElement Selected()
        {
            if (current == null)
            {
                throw new ru(102, "No XML element is selected.");
            }
            return current;
        }

        private XmlElement Find(string path)
        {
            if (document == null || path == null)
            {
                return null;
            }
            XmlElement node = null;
            foreach (string step in path.Split('/'))
            {
                if (step.Length == 0)
                {
                    continue;
                }
                string name = step;
                int position = 1;
                int open = step.IndexOf('[');
                if (open >= 0)
                {
                    int close = step.IndexOf(']', open);
                    if (close < 0 || !int.TryParse(step.Substring(open + 1, close - open - 1), out position))
                    {
                        return null;
                    }
                    name = step.Substring(0, open);
                }
                if (node == null)
                {
                    node = document.DocumentElement;
                    if (position != 1 || !Matches(node, name))
                    {
                        return null;
                    }
                    continue;
                }
                XmlElement next = null;
                int seen = 0;
                foreach (XmlElement child in Children(node))
                {
                    if (Matches(child, name) && ++seen == position)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                node = next;
            }
            return node != null ? node : document.DocumentElement;
        }

        private static bool Matches(XmlElement element, string name)
        {
            return name.Length == 0 || element.LocalName == name || element.Name == name;
        }

        private static Wbm Children(XmlElement element)
        {
            Wbm children = new Wbm();
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    children.Add(child);
                }
            }
            return children;
        }

        private static Wbm Attributes(XmlElement element)
        {
            Wbm attributes = new Wbm();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns")
                {
                    attributes.Add(attribute);
                }
            }
            return attributes;
        }
    }
}
