/*
 * Reply to an offline batch upload, adding only the operation ID to the common error fields.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    public class ZimraUploadedOfflineBatchResponse : Torvemex.VFDProcess.CoreClasses.ZimraCommonErrorResponse
    {
        public String OperationID;
    }
}
