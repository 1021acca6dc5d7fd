using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace quadeNex
{
    /// <summary>
    /// The certificate selector: lists the certificates of the current user's personal store and the current one.
    /// </summary>
    internal class y : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Subject" };

        public y()
        {
            Text = "Select a certificate";
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 c in store.Certificates) list.Items.Add(new Item(new Gr(c)));
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
            }
            finally
            {
                store.Close();
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The chosen certificate, or null.</summary>
        protected Gr R()
        {
            Item item = list.SelectedItem as Item;
            return item == null ? null : item.Cert;
        }

        /// <summary>Makes <paramref name="current"/> the chosen certificate (null: none).</summary>
        protected void p(calvirix.mX current)
        {
            list.SelectedItem = null;
            if (current == null || current.Q() == null) return;
            foreach (Item item in list.Items)
                if (item.Cert.Q().Thumbprint == current.Q().Thumbprint) { list.SelectedItem = item; return; }
            Item added = new Item(current as Gr ?? new Gr(current.Q()));
            list.Items.Add(added);
            list.SelectedItem = added;
        }

        private sealed class Item
        {
            public readonly Gr Cert;
            public Item(Gr cert) { Cert = cert; }
            public string Subject { get { return Cert.L(); } }
        }
    }
}
