/*
 * Runs the plug-in on a string writer and checks the nested grids it draws and how an exception
 * from dispatcher work posted before start reaches the page.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Xunit;

namespace SilverlightApplication1
{
    public class AppTests
    {
        [Fact]
        public void PageShowsCarsWithTheirModelsEnginesAndColors()
        {
            var screen = new StringWriter();

            Plugin.Start(screen);

            // Each model row carries an Engine and a Color table four spaces in, each a header and
            // three rows.
            var models = string.Concat(Enumerable.Range(0, 3).Select(j => $"  Model{j}\n    Engine\n    Engine0\n    Engine1\n    Engine2\n    Color\n    Color0\n    Color1\n    Color2\n"));
            var cars = string.Concat(Enumerable.Range(0, 3).Select(i => $"Car{i}\n  Name\n" + models));
            Assert.Equal("Name\n" + cars, screen.ToString().ReplaceLineEndings("\n"));
        }

        [Fact]
        public void ErrorInPostedWorkIsReportedToThePage()
        {
            var screen = new StringWriter();
            var page = new StringWriter();
            Console.SetError(page);
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));

            Plugin.Start(screen);

            // The quotes in the message become single quotes, its backslash is escaped and its
            // CRLF becomes an escaped \n.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b' c\\\\d\\ne", page.ToString());
            Assert.Contains("Car0", screen.ToString());
        }
    }
}
