/*
 * Common base for page view models, giving them property-change notification through
 * ObservableObject.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace file_backup_application.ViewModels;

public class ViewModelBase : ObservableObject
{
}
