/*
 * Holds the columns shared by WBS rows: the owning project id and the cost-code payload.
 */
using System.ComponentModel.DataAnnotations;
using MELVATIA.Model.JPAC.SerializedObjects;

namespace MELVATIA.Model.JPAC
{
    public class WBSRoot
    {
        public int ProjectId { get; set; }

        public WBSData Data { get; set; }
    }
}
