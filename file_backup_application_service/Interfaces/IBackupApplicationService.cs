/*
 * Contract for copying filtered files from a source folder into a destination, returning how many
 * were copied.
 */
using System.Collections.Generic;
using file_backup_application_service.Models;

namespace file_backup_application_service.Interfaces
{
    public interface IBackupApplicationService
    {
        int BackupFiles(string sourceFolder, string destinationFolder, IEnumerable<SelectableItem> filters);
    }
}
