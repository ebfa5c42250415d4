/*
 * Loads the window's XAML layout and makes a new SettingsViewModel the source for its data
 * bindings.
 */
using System.Windows.Controls;
using System.Windows;

namespace IntegrationKeyGenerator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Each window gets its own view model, so entered values are not shared between
            // windows.
            this.DataContext = new SettingsViewModel();
        }
    }
}
