/*
 * Code-behind for the home page view, which only loads its markup.
 */
using Avalonia.Controls;

namespace file_backup_application.Views;

public partial class HomePageView : UserControl
{
    public HomePageView()
    {
        InitializeComponent();
    }
}
