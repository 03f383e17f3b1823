/*
 * Empty view model for the About entry in the navigation list.
 */
namespace file_backup_application.ViewModels;

public class AboutPageViewModel : ViewModelBase
{
}
