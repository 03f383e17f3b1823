/*
 * Configures headless Avalonia for the test assembly and runs tests one at a time, since several
 * change process environment variables. It provides helpers to open the main window, find and
 * press controls, switch pages and poll conditions. Most helpers run pending dispatcher jobs so
 * bindings settle before controls are read.
 */
using Avalonia;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Threading;
using Avalonia.VisualTree;
using file_backup_application;
using file_backup_application.ViewModels;
using file_backup_application.Views;

[assembly: AvaloniaTestApplication(typeof(file_backup_application.Tests.TestApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace file_backup_application.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = true });

    public static MainWindow OpenMainWindow()
    {
        var window = new MainWindow { DataContext = new MainWindowViewModel() };
        window.Show();
        Dispatcher.UIThread.RunJobs();
        return window;
    }

    public static T Find<T>(this Visual root) where T : Visual
    {
        Dispatcher.UIThread.RunJobs();
        return root.GetVisualDescendants().OfType<T>().First();
    }

    public static Button Button(this Visual root, string content)
    {
        Dispatcher.UIThread.RunJobs();
        return root.GetVisualDescendants().OfType<Button>().First(b => b.Content as string == content);
    }

    /// <summary>
    /// This passes only when a view of that type is bound to the window's current page, so a
    /// leftover view of the previous page does not count.
    /// </summary>
    public static bool Shows<TView>(this MainWindow window) where TView : Control =>
        WaitFor(() => window.GetVisualDescendants().OfType<TView>()
            .Any(v => v.DataContext == ((MainWindowViewModel)window.DataContext!).CurrentPage));

    public static void Navigate(this MainWindow window, int index)
    {
        window.Find<ListBox>().SelectedIndex = index;
        Dispatcher.UIThread.RunJobs();
    }

    public static void Press(this Button button) =>
        ((IInvokeProvider)ControlAutomationPeer.CreatePeerForElement(button)).Invoke();

    public static bool WaitFor(Func<bool> condition)
    {
        // Polls up to 250 times at 20 ms, about five seconds, and runs queued UI work between
        // checks. It then returns one final check.
        for (var i = 0; i < 250 && !condition(); i++)
        {
            Thread.Sleep(20);
            Dispatcher.UIThread.RunJobs();
        }
        return condition();
    }

    public static string RepositoryRoot()
    {
        // Climbs from the test binary's folder to the first ancestor that has a stubs directory;
        // if no ancestor has one, the loop fails once it passes the root.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent!;
        return dir.FullName;
    }
}
