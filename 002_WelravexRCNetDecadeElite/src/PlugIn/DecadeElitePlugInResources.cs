/*
 * Code-behind for a resource dictionary; the constructor loads its XAML-defined resources through
 * InitializeComponent.
 */
using System.Windows;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public partial class DecadeElitePlugInResources : ResourceDictionary
    {
        public DecadeElitePlugInResources()
        {
            InitializeComponent();
        }
    }
}
