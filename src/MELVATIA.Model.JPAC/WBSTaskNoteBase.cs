/*
 * Columns for a single note: its key, the task it belongs to, and the note text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELVATIA.Model.JPAC
{
    public class WBSTaskNoteBase
    {
        [Key]
        public int WBSTaskNoteId { get; set; }
        public int WBSTaskId { get; set; }
        public string Note { get; set; }
    }
}
