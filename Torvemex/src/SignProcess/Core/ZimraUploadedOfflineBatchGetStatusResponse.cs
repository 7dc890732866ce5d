/*
 * Batch status reply holding the operation ID and one status entry per uploaded file.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    public class ZimraUploadedOfflineBatchGetStatusResponse : Torvemex.VFDProcess.CoreClasses.ZimraCommonErrorResponse
    {
        public String OperationID;
        public ZimraFileStatusStruct[] FileStatus;
    }
}
