/*
 * Maps view models to views by naming convention. Every ViewModelBase matches. Build swaps
 * "ViewModel" for "View" in the type's full name and creates that type, or shows a "Not Found"
 * text instead.
 */
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using file_backup_application.ViewModels;
using System;

namespace file_backup_application;

public class ViewLocator : IDataTemplate
{
    public Control? Build(object? param)
    {
        if (param is null)
            return null;

        // Every occurrence is replaced, so file_backup_application.ViewModels.MainWindowViewModel
        // becomes file_backup_application.Views.MainWindowView.
        var name = param.GetType().FullName!.Replace("ViewModel", "View", StringComparison.Ordinal);
        var type = Type.GetType(name);

        if (type != null)
        {
            return (Control)Activator.CreateInstance(type)!;
        }

        return new TextBlock { Text = "Not Found: " + name };
    }

    public bool Match(object? data)
    {
        return data is ViewModelBase;
    }
}
