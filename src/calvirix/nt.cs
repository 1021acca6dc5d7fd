using System;
using System.Windows.Forms;

namespace calvirix
{
    /// <summary>
    /// Licence helper of the components. A component checks its runtime key here before every
    /// method (<c>RTKCheck()</c> calls <see cref="l"/>), and its licence provider asks
    /// <see cref="h"/> for a development licence.
    /// </summary>
    /// <remarks>
    /// This build has no key format that it can verify, so <see cref="l"/> refuses every key, and
    /// no development licence is installed on the machine, so <see cref="h"/> finds none.
    /// </remarks>
    internal static class nt
    {
        /// <summary>Error code of every licence refusal (carried by <see cref="ru"/>).</summary>
        internal const int LicenseError = 900;

        /// <summary>Set by <c>SyneLio.CheckLicense</c> when the platform is "nugetcore".</summary>
        internal static bool n;

        /// <summary>
        /// Finds the development licence of a product installed on this machine and returns the
        /// runtime key derived from it, or null when there is none. <paramref name="flags"/> gets
        /// the flags of the licence found (0 when none).
        /// </summary>
        internal static string h(int productId, Type type, ref int flags)
        {
            // No development licence is installed on this machine.
            flags = 0;
            return null;
        }

        /// <summary>
        /// Checks the runtime key of a product. Throws <see cref="ru"/> with
        /// <see cref="LicenseError"/> for every key it cannot verify.
        /// </summary>
        internal static void l(int productId, Type type, string key)
        {
            throw new ru(LicenseError, RefusalText(productId, type, key));
        }

        /// <summary>
        /// The text of <c>Config("LicenseInfo")</c>: what is known of the product's licence.
        /// </summary>
        internal static string F(int productId, Type type, string key, string extra)
        {
            string text = "Product: " + (type != null ? type.Name : "") + " (id " + productId + ")\r\n";
            if (key == null || key.Length == 0)
            {
                text += "Runtime key: none\r\n";
            }
            else
            {
                text += "Runtime key: set, not verified\r\n";
            }
            text += "Development license: none found on this machine\r\n";
            text += "License: not valid";
            if (extra != null && extra.Length > 0)
            {
                text += "\r\n" + extra;
            }
            return text;
        }

        /// <summary>
        /// Called with the runtime key before a <c>UseFIPSCompliantAPI=...</c> setting: switching
        /// the FIPS mode needs a verified key, so every key it cannot verify is refused.
        /// </summary>
        internal static void U(string key)
        {
            throw new ru(LicenseError, "UseFIPSCompliantAPI needs a valid runtime license key: " + KeyState(key) + ".");
        }

        /// <summary>
        /// Checks the installed licence of a control (<paramref name="ctlid"/> 0: the whole
        /// package). <paramref name="step"/> gets the step that was reached (0: looking for the
        /// installed licence) and <paramref name="origEntry"/> the entry that was found (null:
        /// none). Throws <see cref="ru"/> with <see cref="LicenseError"/> when no licence can be
        /// verified. Callers pass false for <paramref name="design"/>; it changes nothing here.
        /// </summary>
        internal static void W(int ctlid, Type type, ref int step, ref string origEntry, bool design)
        {
            step = 0;
            origEntry = null;
            throw new ru(LicenseError, "No license is installed on this machine for control " + ctlid + ".");
        }

        /// <summary>
        /// Shows a notice box and answers the button the user chose. Never shown by a test.
        /// </summary>
        internal static nP q(string text, string caption, nr style)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (style)
            {
                case nr.srTrialRunNotice:
                    buttons = MessageBoxButtons.OKCancel;
                    icon = MessageBoxIcon.Information;
                    break;
            }
            DialogResult result = MessageBox.Show(text, caption, buttons, icon);
            return result == DialogResult.OK ? nP.idOk : nP.idCancel;
        }

        private static string RefusalText(int productId, Type type, string key)
        {
            return "The runtime license key of " + (type != null ? type.Name : "product " + productId) +
                " could not be verified (" + KeyState(key) + "). A valid license must be installed before using this product.";
        }

        private static string KeyState(string key)
        {
            return (key == null || key.Length == 0) ? "no key was given" : "the key is not valid";
        }
    }
}
