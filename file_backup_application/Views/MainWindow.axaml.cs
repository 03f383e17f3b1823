/*
 * Sets the main window title and applies the saved theme to the running application when the
 * window is built.
 */
using Avalonia;
using Avalonia.Controls;
using file_backup_application.ViewModels;
using file_backup_application_service.Services;

namespace file_backup_application.Views;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        Title = "Sort";

        var savedTheme = SettingsHelper.LoadTheme();
        // A null or empty saved theme falls back to "System"; no theme is set unless the current
        // application is App.
        if (Application.Current is App app)
            app.SetTheme(!string.IsNullOrEmpty(savedTheme) ? savedTheme : "System");
    }
}
