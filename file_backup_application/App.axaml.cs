/*
 * Sets up the Avalonia application. Initialize names the app, adds a native menu with a Quit item
 * on macOS, loads the XAML and keeps the first Fluent theme from Styles so SetTheme can switch
 * variants later. When the framework is ready, OnFrameworkInitializationCompleted builds the
 * dependency container into the static Services property. It then removes the DataAnnotations
 * validator and opens the main window with a new view model. Services is null until that step has
 * run.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Templates;
using Avalonia.Data.Core.Plugins;
using Avalonia.Markup.Xaml;
using Avalonia.Themes.Fluent;
using file_backup_application.ViewModels;
using file_backup_application.Views;
using file_backup_application_service.Interfaces;
using file_backup_application_service.Services;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;

namespace file_backup_application;

public partial class App : Application
{
    /// <summary>
    /// Assigned once in OnFrameworkInitializationCompleted; the null! initializer only silences the
    /// nullable warning.
    /// </summary>
    public static IServiceProvider Services { get; private set; } = null!;

    private FluentTheme? _fluentTheme;

    public override void Initialize()
    {
        Name = "Sort";

        if (OperatingSystem.IsMacOS())
        {
            NativeMenu.SetMenu(Current!, BuildMacMenu());
        }

        AvaloniaXamlLoader.Load(this);

        // Stays null if the XAML declares no FluentTheme, which makes every SetTheme call a no-op.
        _fluentTheme = Styles
            .OfType<FluentTheme>()
            .FirstOrDefault();
    }

    public void SetTheme(string mode)
    {
        if (_fluentTheme is null) return; // Early return if missing

        // Any string other than these three is ignored and keeps the current variant; "System"
        // maps to Default so the variant follows the OS.
        switch (mode)
        {
            case "Light":
                RequestedThemeVariant = Avalonia.Styling.ThemeVariant.Light;
                break;
            case "Dark":
                RequestedThemeVariant = Avalonia.Styling.ThemeVariant.Dark;
                break;
            case "System":
                RequestedThemeVariant = Avalonia.Styling.ThemeVariant.Default;
                break;
        }
    }

    public override void OnFrameworkInitializationCompleted()
    {
        var services = new ServiceCollection();
        ConfigureServices(services);
        // Built before the window is created so code running from then on can resolve from
        // Services.
        Services = services.BuildServiceProvider();

        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            // Runs before the window and its bindings exist, so no binding is created while the
            // DataAnnotations validator is still registered.
            DisableAvaloniaDataAnnotationValidation();
            desktop.MainWindow = new Views.MainWindow
            {
                DataContext = new MainWindowViewModel(),
            };
        }

        base.OnFrameworkInitializationCompleted();
    }

    private NativeMenu BuildMacMenu()
    {
        var menu = new NativeMenu();

        var macItem = new NativeMenuItem("Sort");
        var subMenu = new NativeMenu();

        var exitItem = new NativeMenuItem("Quit");
        exitItem.Click += (_, _) =>
        {
            // Quit shuts down only under the classic desktop lifetime; under any other lifetime
            // the click does nothing.
            if (Current?.ApplicationLifetime is Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime lifetime)
                lifetime.Shutdown();
        };

        subMenu.Items.Add(exitItem);
        macItem.Menu = subMenu;
        menu.Items.Add(macItem);

        return menu;
    }

    private void ConfigureServices(IServiceCollection services)
    {
        // Transient registrations hand out a new instance on every resolve.
        services.AddTransient<IBackupApplicationService, BackupApplicationService>();
        services.AddTransient<HomePageView>();
    }

    private void DisableAvaloniaDataAnnotationValidation()
    {
        // Get an array of plugins to remove
        var dataValidationPluginsToRemove =
            BindingPlugins.DataValidators.OfType<DataAnnotationsValidationPlugin>().ToArray();

        // remove each entry found
        foreach (var plugin in dataValidationPluginsToRemove)
        {
            // The matches were copied to an array first because removing from DataValidators while
            // enumerating it directly would break the enumeration.
            BindingPlugins.DataValidators.Remove(plugin);
        }
    }
}
