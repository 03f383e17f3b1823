/*
 * Checks that the app applies a theme saved in a settings file, and that it keeps the default
 * theme variant when no settings file exists.
 */
using Avalonia;
using Avalonia.Headless.XUnit;
using Avalonia.Styling;

namespace file_backup_application.Tests;

public class ThemeTests
{
    private static ThemeVariant? ThemeWithSettings(string? json)
    {
        var config = Directory.CreateTempSubdirectory().FullName;
        if (json is not null)
        {
            Directory.CreateDirectory(Path.Combine(config, "Sort"));
            File.WriteAllText(Path.Combine(config, "Sort", "settings.json"), json);
        }
        // Points XDG_CONFIG_HOME at a fresh temp folder, which is where .NET on Linux resolves the
        // application data path. The old value is restored afterwards so other tests see the real
        // setting.
        var saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        try
        {
            TestApp.OpenMainWindow();
            return Application.Current!.RequestedThemeVariant;
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
        }
    }

    [AvaloniaFact]
    public void SavedDarkThemeIsApplied() =>
        Assert.Equal(ThemeVariant.Dark, ThemeWithSettings("""{"Theme":"Dark"}"""));

    [AvaloniaFact]
    public void MissingSettingsFollowSystem() =>
        Assert.Equal(ThemeVariant.Default, ThemeWithSettings(null));
}
