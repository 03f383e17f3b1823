/*
 * Holds the home page's source folder, destination folder and extension filters. Its Backup
 * command checks that both paths are given and that the source exists. It then runs the backup
 * service off the UI thread and shows the copied-file count in Status.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using file_backup_application_service.Interfaces;
using file_backup_application_service.Models;
using Microsoft.Extensions.DependencyInjection;

namespace file_backup_application.ViewModels;

public partial class HomePageViewModel : ViewModelBase
{
    /// <summary>
    /// This is taken from App.Services at construction, so the container must be built before this
    /// page is created.
    /// </summary>
    private readonly IBackupApplicationService _backupService =
        App.Services.GetRequiredService<IBackupApplicationService>();

    [ObservableProperty]
    private string _sourceFolder = string.Empty;

    [ObservableProperty]
    private string _destinationFolder = string.Empty;

    [ObservableProperty]
    private string _status = string.Empty;

    public ObservableCollection<SelectableItem> Filters { get; } =
    [
        new SelectableItem("Images", ".jpg,.jpeg,.png,.gif,.bmp", true),
        new SelectableItem("Videos", ".mp4,.mov,.avi,.mkv", true),
    ];

    [RelayCommand]
    private async Task Backup()
    {
        if (string.IsNullOrWhiteSpace(SourceFolder) || string.IsNullOrWhiteSpace(DestinationFolder))
        {
            Status = "Please enter a source and a destination folder.";
            return;
        }

        if (!Directory.Exists(SourceFolder))
        {
            Status = "The source folder does not exist.";
            return;
        }

        Status = "Backing up...";
        // The values are captured before Task.Run so the worker uses the paths as they stood when
        // the command began, not later edits from the bindings.
        var source = SourceFolder;
        var destination = DestinationFolder;
        var copied = await Task.Run(() => _backupService.BackupFiles(source, destination, Filters));
        Status = $"{copied} files copied.";
    }
}
