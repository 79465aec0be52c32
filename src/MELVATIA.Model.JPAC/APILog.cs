/*
 * Concrete API log entity for this model assembly; it adds nothing to APILogBase.
 */
using MELVATIA.Common;
using MELVATIA.Common.Helpers;
using System.ComponentModel.DataAnnotations;

namespace MELVATIA.Model.JPAC
{
    public class APILog : APILogBase
    {
        public APILog() : base() { }
    }
}
