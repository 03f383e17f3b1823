/*
 * Backs the main window: a side pane toggled by a command, the navigation entries, and the current
 * page, which starts as the home page and changes when an entry is selected.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace file_backup_application.ViewModels;

public partial class MainWindowViewModel : ViewModelBase
{
    [ObservableProperty]
    private bool _isPaneOpen;

    [ObservableProperty]
    private ViewModelBase _currentPage = new HomePageViewModel();

    [ObservableProperty]
    private ListItemTemplate? _selectedListItem;

    public ObservableCollection<ListItemTemplate> Items { get; } =
    [
        new ListItemTemplate(typeof(HomePageViewModel), "HomeRegular"),
        new ListItemTemplate(typeof(AboutPageViewModel), "InfoRegular"),
    ];

    partial void OnSelectedListItemChanged(ListItemTemplate? value)
    {
        if (value is null) return;
        // A new instance is built on every selection, so a revisited page starts again from its
        // initial values.
        CurrentPage = (ViewModelBase)Activator.CreateInstance(value.ModelType)!;
    }

    [RelayCommand]
    private void TogglePane()
    {
        IsPaneOpen = !IsPaneOpen;
    }
}
