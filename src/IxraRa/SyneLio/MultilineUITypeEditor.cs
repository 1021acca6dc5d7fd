//
// IxraRa.SyneLio.MultilineUITypeEditor.cs - Helper class to allow multiline entry in designer.
//

using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace IxraRa.SyneLio
{
  /// <summary>
  /// Designer editor that opens a multi-line text dialog for string properties.
  /// </summary>
  internal sealed class MultilineUITypeEditor : ModalUITypeEditor
  {
    protected override Form CreateForm(object value)
    {
      // Null passes through the cast, so an unset property opens an empty dialog.
      return new quadeNex.rf((String)value);
    }

    protected override object GetValue(Form form)
    {
      return ((quadeNex.rf)form).A();
    }
  }
}
