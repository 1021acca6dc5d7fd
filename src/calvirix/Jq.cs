using System.Text;

namespace calvirix
{
    /// <summary>
    /// HTTP form poster under the Global engines (WWC): collects name/value form variables and
    /// POSTs them, URL-encoded, to a URL through OF; the reply body is then read with OF.Wy().
    /// </summary>
    internal class Jq : OF
    {
        private StringList formNames = new StringList();

        private StringList formValues = new StringList();

        public Jq(object owner, object context) : base(owner, context)
        {
        }

        /// <summary>
        /// Sets the number of form variables: 0 removes them all, a smaller count drops the last
        /// ones, a larger one adds empty variables.
        /// </summary>
        public void vj(int count)
        {
            if (count < 0)
                throw new ru(201, "Value out of range.");
            formNames.F(count);
            formValues.F(count);
        }

        /// <summary>
        /// Adds the form variable name=value.
        /// </summary>
        public void L(string name, string value)
        {
            formNames.J(name != null ? name : "");
            formValues.J(value != null ? value : "");
        }

        /// <summary>
        /// POSTs the form variables to url as application/x-www-form-urlencoded.
        /// </summary>
        public void B(string url)
        {
            StringBuilder body = new StringBuilder();
            for (int index = 0; index < formNames.j(); index++)
            {
                if (index > 0)
                    body.Append('&');
                body.Append(Encode(formNames.o(index)));
                body.Append('=');
                body.Append(Encode(formValues.o(index)));
            }
            this.ha("application/x-www-form-urlencoded");
            this.hw(Encoding.ASCII.GetBytes(body.ToString()));
            this.DK(url);
        }

        public override void z()
        {
            base.z();
            vj(0);
        }

        /// <summary>
        /// Form encoding: letters, digits and "-_.*" stay, a space becomes '+', every other
        /// UTF-8 byte becomes %XX.
        /// </summary>
        private static string Encode(string text)
        {
            StringBuilder encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                    encoded.Append(c);
                else if (c == ' ')
                    encoded.Append('+');
                else
                    encoded.Append('%').Append(b.ToString("X2"));
            }
            return encoded.ToString();
        }
    }
}
