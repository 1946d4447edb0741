// Stand-in for the Silverlight runtime: its application model, its controls, shown as text,
// and its browser bridge, whose Eval writes the script to standard error.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public abstract class UIElement
    {
        public abstract void Show(TextWriter screen);
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Load(component, component, XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])));
        }

        private static void Load(object component, object parent, XElement xaml)
        {
            // Property elements, such as Application.Resources, are passed over.
            foreach (var child in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                var clr = child.Name.NamespaceName.Replace("clr-namespace:", string.Empty).Split(";assembly=");
                var type = clr.Length == 2
                    ? Type.GetType(clr[0] + "." + child.Name.LocalName + ", " + clr[1], true)
                    : typeof(Grid).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName, true);
                // Only x:Name is read from each element; other attributes are ignored, whereas
                // Silverlight's XAML loader sets them as properties.
                var element = (UIElement)Activator.CreateInstance(type);
                var name = child.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Name");
                if (name != null)
                {
                    component.GetType().GetField(name.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, element);
                }

                if (parent is Grid grid)
                {
                    grid.Children.Add(element);
                }
                else
                {
                    ((UserControl)parent).Content = element;
                }

                Load(component, element, child);
            }
        }

        internal void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        // The plug-in stops with an exception that no UnhandledException handler marks Handled.
        internal void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal Queue<Action> Posted { get; } = new Queue<Action>();

        /// <summary>
        /// Only queues the action and returns nothing; Silverlight's BeginInvoke returns a
        /// DispatcherOperation and its dispatcher later runs the action on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.Posted.Enqueue(action);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }

        public override void Show(TextWriter screen)
        {
            this.Content?.Show(screen);
        }
    }

    public class Grid : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public override void Show(TextWriter screen)
        {
            foreach (var child in this.Children)
            {
                child.Show(screen);
            }
        }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Returns nothing, while Silverlight's Eval returns the script's result; the script is not
        /// run here.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

// Namespaces that the application imports and uses nothing from.
namespace System.Windows.Ink
{
    internal class Stroke
    {
    }
}

namespace System.Windows.Media
{
    internal class Brush
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard
    {
    }
}
