/*
 * Concrete system log entity; it adds nothing to SystemLogBase.
 */
using MELVATIA.Common;
using System.ComponentModel.DataAnnotations;

namespace MELVATIA.Model.JPAC
{
    public class SystemLog : SystemLogBase
    {
        public SystemLog() : base() { }
    }
}
