// Stand-in for Silverlight's XAML reader: what it has no type or value for passes over.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static XElement Open(Assembly assembly, string path)
        {
            Stream stream = assembly.GetManifestResourceStream(path);
            return stream == null ? null : XElement.Load(stream);
        }

        internal static XElement Manifest()
        {
            return XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
        }

        internal static void Load(object component, Uri uri)
        {
            string path = uri.OriginalString;
            var parts = new List<object>();
            Fill(component, Open(component.GetType().Assembly, path.Substring(path.IndexOf(";component/") + 11)), component, parts);
            var element = component as FrameworkElement;
            if (element != null)
                element.Parts = parts;
        }

        private static void Fill(object target, XElement xaml, object owner, List<object> parts)
        {
            Type type = target.GetType();
            parts.Add(target);
            // Values in braces, such as bindings and resource references, are skipped here,
            // whereas Silverlight resolves them.
            foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration && !a.Value.StartsWith("{")))
            {
                string name = attribute.Name == X + "Name" ? "Name" : attribute.Name.LocalName;
                EventInfo handler = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, owner, attribute.Value));
                else if (property != null && property.CanWrite)
                {
                    try
                    {
                        property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
                    }
                    catch (NotSupportedException)
                    {
                    }
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                string[] names = child.Name.LocalName.Split('.');
                if (names.Length > 1)
                    foreach (XElement value in child.Elements())
                        Add(target, type.GetProperty(names[1]), value, owner, parts);
                else
                    Add(target, type.GetProperty("Children") ?? type.GetProperty("Content"), child, owner, parts);
            }
        }

        private static void Add(object target, PropertyInfo property, XElement xaml, object owner, List<object> parts)
        {
            string ns = xaml.Name.NamespaceName;
            ns = ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls";
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(ns + "." + xaml.Name.LocalName)).FirstOrDefault(t => t != null);
            // An element whose type or target property is not found is silently dropped here,
            // where Silverlight's parser throws a XamlParseException.
            if (property == null || type == null)
                return;
            object value = Activator.CreateInstance(type);
            Fill(value, xaml, owner, parts);
            var list = property.GetValue(target) as IList;
            if (list != null)
                list.Add(value);
            else
                property.SetValue(target, value);
        }
    }
}
