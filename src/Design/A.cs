using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace quadeNex
{
    /// <summary>
    /// Base of the About editors: opens a box with the About text of the component being edited and hands the value
    /// back unchanged.
    /// </summary>
    public abstract class A : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        protected object E(int productId, ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                string text = value as string;
                if (context != null && context.Instance != null)
                {
                    PropertyDescriptor about = TypeDescriptor.GetProperties(context.Instance)["About"];
                    if (about != null) text = (string)about.GetValue(context.Instance);
                }
                using (Form box = new Form())
                {
                    box.Text = "About";
                    box.FormBorderStyle = FormBorderStyle.FixedDialog;
                    box.Controls.Add(new Label { Text = text, Tag = productId, AutoSize = true, Left = 12, Top = 12 });
                    Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 12, Top = 48 };
                    box.Controls.Add(ok);
                    box.AcceptButton = ok;
                    edSvc.ShowDialog(box);
                }
            }
            return value;
        }
    }
}
