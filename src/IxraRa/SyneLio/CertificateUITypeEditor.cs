//
// IxraRa.SyneLio.CertificateUITypeEditor.cs - Helper class to allow certificate selection.
//

using System.Drawing.Design;
using System.Windows.Forms;

namespace IxraRa.SyneLio
{
  /// <summary>
  /// Designer editor for a certificate property. The base class opens the selector form with the
  /// current value and reads Cert back only after the dialog closes with OK.
  /// </summary>
  internal sealed class CertificateUITypeEditor : ModalUITypeEditor
  {
    protected override Form CreateForm(object value)
    {
      return new CertificateSelectorForm((Certificate)value);
    }

    protected override object GetValue(Form form)
    {
      return ((CertificateSelectorForm)form).Cert;
    }
  }

  internal sealed class CertificateSelectorForm : quadeNex.y
  {
    public CertificateSelectorForm(Certificate certificate)
    {
      Cert = certificate;
    }

    /// <summary>
    /// Each read builds a new Certificate from R()'s result, or returns null when R() gives null.
    /// Setting passes null, or value.Unwrap(), to p.
    /// </summary>
    public Certificate Cert
    {
      get
      {
        quadeNex.Gr selected = R();
        return selected != null ? new Certificate(selected) : null;
      }
      set
      {
        p(value != null ? value.Unwrap() : null);
      }
    }
  }
}
