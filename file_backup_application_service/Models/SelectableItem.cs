/*
 * Pairs a name and tag with a checked flag for one selectable option.
 */
namespace file_backup_application_service.Models
{
    public class SelectableItem
    {
        public string Name { get; set; }

        public string Tag { get; set; }

        public bool IsChecked { get; set; }

        /// <summary>
        /// Unchecked unless the caller passes true.
        /// </summary>
        public SelectableItem(string name, string tag, bool isChecked = false)
        {
            Name = name;
            Tag = tag;
            IsChecked = isChecked;
        }


    }
}
