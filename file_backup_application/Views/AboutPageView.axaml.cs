/*
 * Code-behind for the about page; its website button hands a fixed URL to the OS shell, which
 * opens it in the default handler.
 */
using Avalonia.Controls;
using System.Diagnostics;
using Avalonia.Interactivity;

namespace file_backup_application.Views;

public partial class AboutPageView : UserControl
{
    public AboutPageView()
    {
        InitializeComponent();
    }

    public void OpenWebsite_Click(object? sender, RoutedEventArgs e)
    {
        var url = "https://sort.example/";
        // UseShellExecute must be true, since a URL is not an executable the process can start
        // directly.
        Process.Start(new ProcessStartInfo
        {
            FileName = url,
            UseShellExecute = true
        });
    }
}
