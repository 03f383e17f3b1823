/*
 * Carries an update check's newest version, download URL and availability flag.
 */
namespace file_backup_application_service.Models
{
    public class LatestVersionInfo
    {
        public string LatestVersion { get; set; }

        public string DownloadUrl { get; set; }

        public bool UpdateAvailable { get; set; }
    }
}
