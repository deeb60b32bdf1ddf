// Stand-in for the Windows Phone SDK's XAML markup compiler, which is not on these machines.
// For each .xaml given as an additional file it writes the other half of the x:Class: a field
// for each x:Name, and InitializeComponent, which loads the page and fills those fields.
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlGenerator
{
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var pages = context.AdditionalTextsProvider
                .Where(file => file.Path.EndsWith(".xaml"))
                .Combine(context.CompilationProvider.Select((compilation, _) => compilation.AssemblyName));
            context.RegisterSourceOutput(pages, (output, page) =>
            {
                string fileName = System.IO.Path.GetFileName(page.Left.Path);
                XElement root = XElement.Parse(page.Left.GetText().ToString());
                string fullName = (string)root.Attribute(Xaml + "Class");
                int dot = fullName.LastIndexOf('.');
                var named = root.Descendants().Where(element => element.Attribute(Xaml + "Name") != null).ToList();

                var code = new StringBuilder();
                code.AppendLine("namespace " + fullName.Substring(0, dot));
                code.AppendLine("{");
                code.AppendLine("    partial class " + fullName.Substring(dot + 1));
                code.AppendLine("    {");
                foreach (XElement element in named)
                    code.AppendLine($"        internal {TypeOf(element)} {element.Attribute(Xaml + "Name").Value};");
                code.AppendLine("        public void InitializeComponent()");
                code.AppendLine("        {");
                code.AppendLine($"            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/{page.Right};component/{fileName}\", global::System.UriKind.Relative));");
                foreach (XElement element in named)
                {
                    string name = element.Attribute(Xaml + "Name").Value;
                    code.AppendLine($"            this.{name} = ({TypeOf(element)})this.FindName(\"{name}\");");
                }
                code.AppendLine("        }");
                code.AppendLine("    }");
                code.AppendLine("}");
                output.AddSource(fileName + ".g.cs", code.ToString());
            });
        }

        // The default xmlns holds the controls; a clr-namespace xmlns names its own namespace
        static string TypeOf(XElement element)
        {
            string xmlns = element.Name.NamespaceName;
            string clrNamespace = xmlns.StartsWith("clr-namespace:")
                ? xmlns.Substring("clr-namespace:".Length).Split(';')[0]
                : "System.Windows.Controls";
            return "global::" + clrNamespace + "." + element.Name.LocalName;
        }
    }
}
