// Stand-in for the Silverlight plug-in: it starts the App and shows its page as text.
using System;
using System.IO;
using System.Windows;

namespace SilverlightApplication1
{
    public static class Plugin
    {
        public static void Main()
        {
            Start(Console.Out);
        }

        public static void Start(TextWriter screen)
        {
            var app = new App();
            var posted = Deployment.Current.Dispatcher.Posted;
            app.Run(app.OnStartup);
            while (posted.Count > 0)
            {
                app.Run(posted.Dequeue());
            }

            app.RootVisual?.Show(screen);
            app.OnExit();
        }
    }
}
