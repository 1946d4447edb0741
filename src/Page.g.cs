// As the Silverlight build would generate it from Page.xaml; LoadComponent fills the fields.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class Page
    {
        internal Grid LayoutRoot;

        internal RadGridView RadGridView1;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/Page.xaml", UriKind.Relative));
        }
    }
}
