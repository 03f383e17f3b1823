/*
 * Headless tests of the main window shell: its title and starting page, the pane toggle button,
 * and switching pages through the navigation list.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using file_backup_application.Views;

namespace file_backup_application.Tests;

public class ShellTests
{
    [AvaloniaFact]
    public void MainWindowOpensWithTitleAndHomePage()
    {
        var window = TestApp.OpenMainWindow();

        Assert.Equal("Sort", window.Title);
        Assert.True(window.Shows<HomePageView>());
    }

    [AvaloniaFact]
    public void PaneButtonOpensAndClosesPane()
    {
        var window = TestApp.OpenMainWindow();
        var splitView = window.Find<SplitView>();

        // This takes the first button in the visual tree as the pane toggle; two presses must
        // return the pane to closed.
        window.Find<Button>().Press();
        Assert.True(splitView.IsPaneOpen);
        window.Find<Button>().Press();
        Assert.False(splitView.IsPaneOpen);
    }

    [AvaloniaFact]
    public void SelectingAboutThenHomeShowsTheirViews()
    {
        var window = TestApp.OpenMainWindow();

        window.Navigate(1);
        Assert.True(window.Shows<AboutPageView>());
        window.Navigate(0);
        Assert.True(window.Shows<HomePageView>());
    }
}
