/*
 * Adds the WBSId primary key to the project id and data payload inherited from WBSRoot.
 */
using MELVATIA.Model.JPAC.SerializedObjects;
using System.ComponentModel.DataAnnotations;

namespace MELVATIA.Model.JPAC
{
    public class WBSBase : WBSRoot
    {
        [Key]
        public int WBSId { get; set; }
    }
}
