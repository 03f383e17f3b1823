/*
 * Copies each source file whose extension matches a checked filter into a destination subfolder
 * named after that filter, and returns the number of copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using file_backup_application_service.Interfaces;
using file_backup_application_service.Models;

namespace file_backup_application_service.Services
{
    public class BackupApplicationService : IBackupApplicationService
    {
        public int BackupFiles(string sourceFolder, string destinationFolder, IEnumerable<SelectableItem> filters)
        {
            var files = Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories);
            var copied = 0;

            foreach (var filter in filters.Where(f => f.IsChecked))
            {
                var extensions = filter.Tag.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                var targetFolder = Path.Combine(destinationFolder, filter.Name);

                // Case is ignored, so b.PNG matches .png. Names are flattened, so same-named files
                // from different subfolders overwrite one another, yet each still adds to the
                // count.
                foreach (var file in files.Where(f => extensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase)))
                {
                    // The folder is created only on a match, so a filter with no matching files
                    // creates no folder.
                    Directory.CreateDirectory(targetFolder);
                    File.Copy(file, Path.Combine(targetFolder, Path.GetFileName(file)), true);
                    copied++;
                }
            }

            return copied;
        }
    }
}
