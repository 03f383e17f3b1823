/*
 * Fetches the latest version string from an update server and compares it with the running
 * assembly's version to report whether a newer release exists.
 */
using System.Net;
using file_backup_application_service.Models;
using RestSharp;

namespace file_backup_application.Helper;

public class VersionUpdateHelper
{
    public static async Task<LatestVersionInfo> CheckLatestVersion()
    {
        // Paths are appended with no separator, so an overriding base URL needs a trailing slash.
        var baseUrl = Environment.GetEnvironmentVariable("SORT_UPDATE_URL") ?? "https://updates.example/";
        using var client = new RestClient();
        var request = new RestRequest(baseUrl + "latest.php");
        var response = await client.ExecuteAsync(request);
        var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        var updateAvailable = Version.Parse(response.StatusCode == HttpStatusCode.OK ? response.Content.ToString() : "1.1.0" ) > version;
        
        return new LatestVersionInfo()
        {
            LatestVersion = response.Content,
            DownloadUrl = baseUrl + "#download",
            UpdateAvailable = updateAvailable,
        };
    }
}
