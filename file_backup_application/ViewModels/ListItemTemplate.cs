/*
 * Describes one navigation entry from a view model type: the label drops "PageViewModel" from the
 * type name, so HomePageViewModel becomes Home, and the icon comes from application resources.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace file_backup_application.ViewModels;

public class ListItemTemplate
{
    public ListItemTemplate(Type type, string iconKey)
    {
        ModelType = type;
        Label = type.Name.Replace("PageViewModel", string.Empty);
        Application.Current!.TryFindResource(iconKey, out var icon);
        Icon = (StreamGeometry)icon!;
    }

    public string Label { get; }

    public Type ModelType { get; }

    public StreamGeometry Icon { get; }
}
