/*
 * One uploaded file's status: operation ID, sequence number, processing status and error code.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    public class ZimraFileStatusStruct
    {
        public String OperationID;
        public int FileSequence;
        public String FileProcessingStatus;
        public String FileProcessingErrorCode;
    }
}
