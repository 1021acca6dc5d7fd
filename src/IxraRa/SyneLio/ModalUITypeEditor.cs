//
// IxraRa.SyneLio.ModalUITypeEditor.cs - Helper base class for modal type editors.
//

using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

	/// <summary>
	/// Base class for modal type editors.
	/// </summary>
  internal abstract class ModalUITypeEditor : UITypeEditor
  {
    /// <summary>
    /// Concrete implementations must override this member.
    /// </summary>
    /// <param name="value">existing value passed by IDE - could be null</param>
    /// <returns>return the modal dialog to display</returns>
    protected abstract Form CreateForm(object value);
    
    /// <summary>
    /// Concrete implementations must override this member.
    /// </summary>
    /// <param name="form">form is previously created in the CreateForm method</param>
    /// <returns>return the value from the form</returns>
    protected abstract object GetValue(Form form);
    
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    /// <summary>
    /// Provides the editor interface with the specified edit display style.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // A null context or a context with no instance falls back to the base style, so the designer
      // shows no ellipsis button.
      if ((context != null) && (context.Instance != null))
      {
        return UITypeEditorEditStyle.Modal;
      }
      // do the default
      return base.GetEditStyle(context);
    }
    
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    /// <summary>
    /// Edits the specified object's value using the specified service and editor style.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      // Without a context, an instance and a provider the value passes through unchanged.
      if ((context != null) && (context.Instance != null) && (provider != null))
      {
        IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        // The form is created before the service is checked, so CreateForm runs even when no
        // dialog can be shown.
        Form editForm = CreateForm(value);
        if ((edSvc != null) && (editForm != null))
        {
          // Any result other than OK leaves the incoming value as the result, so cancelling keeps
          // the old value.
          if (edSvc.ShowDialog(editForm) == DialogResult.OK)
          {
            // get the value from the dialog
            value = GetValue(editForm);
          }
        }
      }
      // Returns the original value whenever no dialog ran or it was cancelled.
      return value;
    }
  }

}
