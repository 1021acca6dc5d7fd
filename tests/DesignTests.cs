using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>The design-time editors, each through EditValue with an editor service that records the dialog it is
    /// given and answers OK (Windows Forms under Mono needs a display: .ci/run starts Xvfb).</summary>
    public class DesignTests
    {
        sealed class EditorService : IWindowsFormsEditorService, IServiceProvider
        {
            public Action<Form> OnShow = f => { };

            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public DialogResult ShowDialog(Form dialog) { OnShow(dialog); return DialogResult.OK; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
        }

        sealed class Context : ITypeDescriptorContext
        {
            public Context(object instance) { Instance = instance; }
            public object Instance { get; }
            public IContainer Container => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public object GetService(Type serviceType) => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
        }

        static Control Find<T>(Control parent) => parent.Controls.Cast<Control>().FirstOrDefault(c => c is T);

        [Fact]
        public void AboutEditorShowsTheComponentsAboutTextAndKeepsTheValue()
        {
            var component = new Ptechcharge();
            string shown = null;
            var service = new EditorService { OnShow = f => shown = Find<Label>(f).Text };
            object result = new AboutPtechchargeTypeEditor().EditValue(new Context(component), service, "kept");
            Assert.Equal("kept", result);
            Assert.Equal(component.About, shown);
        }

        [Fact]
        public void MultilineEditorReturnsTheEditedText()
        {
            var service = new EditorService { OnShow = f => Find<TextBox>(f).Text = "line one\r\nline two" };
            object result = new MultilineUITypeEditor().EditValue(new Context(new object()), service, "before");
            Assert.Equal("line one\r\nline two", result);
        }

        [Fact]
        public void CertificateEditorReturnsTheSelectedCertificate()
        {
            var current = new Certificate(TestCertificate.Create("CN=design test").RawData);
            var service = new EditorService();
            var result = (Certificate)new CertificateUITypeEditor().EditValue(new Context(new object()), service, current);
            Assert.Equal("CN=design test", result.Subject);
            Assert.Equal(current.Encoded, result.Encoded);
        }

        // The designer writes a property only when it differs from its DefaultValue, so each component must start at
        // that value: else an id set equal to it is dropped from the form and the component runs with its own start.
        [Fact]
        public void ApplicationIdStartsAtItsDeclaredDefault()
        {
            foreach (var type in typeof(Ptechcharge).Assembly.GetExportedTypes().Where(t => typeof(Component).IsAssignableFrom(t)))
            {
                var property = TypeDescriptor.GetProperties(type)["ApplicationId"];
                if (property == null) continue;
                using (var component = (Component)Activator.CreateInstance(type))
                    Assert.False(property.ShouldSerializeValue(component), type.Name + " starts at " + property.GetValue(component));
            }
        }
    }
}
