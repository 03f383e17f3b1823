/*
 * UI tests for the home page: they type folder paths into the page's text boxes, press Backup, and
 * check the status message and the files written.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using file_backup_application.Views;

namespace file_backup_application.Tests;

public class HomePageTests
{
    private static (TextBlock Status, string Destination) Backup(string source, string destination)
    {
        var window = TestApp.OpenMainWindow();
        var home = window.Find<HomePageView>();
        var boxes = home.GetVisualDescendants().OfType<TextBox>().ToList();
        // This relies on the order of text boxes in the page: the first is the source, the second
        // the destination.
        boxes[0].Text = source;
        boxes[1].Text = destination;
        home.Button("Backup").Press();
        var status = home.GetVisualDescendants().OfType<TextBlock>().Last();
        // For validation failures the text never contains "copied", so this waits the full limit
        // of about five seconds (250 polls of 20 ms) before the caller reads the message.
        TestApp.WaitFor(() => status.Text?.Contains("copied") == true);
        return (status, destination);
    }

    [AvaloniaFact]
    public void BackupSortsImagesAndVideosAndLeavesOtherFiles()
    {
        var source = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(source, "clips"));
        File.WriteAllText(Path.Combine(source, "a.jpg"), "a");
        File.WriteAllText(Path.Combine(source, "b.PNG"), "b");
        File.WriteAllText(Path.Combine(source, "clips", "c.mp4"), "c");
        File.WriteAllText(Path.Combine(source, "notes.txt"), "d");
        var destination = Path.Combine(Directory.CreateTempSubdirectory().FullName, "backup");

        var (status, _) = Backup(source, destination);

        // Three of the four files match: a.jpg and b.PNG go under Images, clips/c.mp4 is flattened
        // into Videos, and notes.txt has no filter and is skipped.
        Assert.Equal("3 files copied.", status.Text);
        Assert.True(File.Exists(Path.Combine(destination, "Images", "a.jpg")));
        Assert.True(File.Exists(Path.Combine(destination, "Images", "b.PNG")));
        Assert.True(File.Exists(Path.Combine(destination, "Videos", "c.mp4")));
        Assert.Equal(3, Directory.GetFiles(destination, "*", SearchOption.AllDirectories).Length);
    }

    [AvaloniaFact]
    public void EmptyOrMissingFolderGivesMessageAndCopiesNothing()
    {
        var destination = Path.Combine(Directory.CreateTempSubdirectory().FullName, "backup");

        var (status, _) = Backup("", destination);
        Assert.Equal("Please enter a source and a destination folder.", status.Text);

        (status, _) = Backup(Path.Combine(destination, "missing"), destination);
        Assert.Equal("The source folder does not exist.", status.Text);
        // Neither validation failure reaches the service, so the destination folder is never
        // created.
        Assert.False(Directory.Exists(destination));
    }
}
