/*
 * Reads the saved theme name from settings.json in a Sort folder under the user's application data
 * directory. It returns null when the file or its Theme property is absent.
 */
using System;
using System.IO;
using System.Text.Json;

namespace file_backup_application_service.Services
{
    public static class SettingsHelper
    {
        public static string LoadTheme()
        {
            var path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sort", "settings.json");
            if (!File.Exists(path)) return null;

            using var document = JsonDocument.Parse(File.ReadAllText(path));
            return document.RootElement.TryGetProperty("Theme", out var theme) ? theme.GetString() : null;
        }
    }
}
