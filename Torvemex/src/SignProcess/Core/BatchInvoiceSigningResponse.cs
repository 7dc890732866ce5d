using System;
using System.Collections.Generic;
namespace Torvemex.SignProcess.Core
{
    public class BaseInvoiceResponse
    {
        public Int64 ResponseCode { get; set; }


        public string ResponseCodeText { get; set; }

        /// <summary>
        /// ResponseData is typed as object, so callers must cast it to whatever the signing module
        /// stored there.
        /// </summary>
        public object ResponseData { get; set; }

        public string ErrMessage { get; set; }
    }

    public class BatchInvoiceSigningResponse:BaseInvoiceResponse
    {
        public List<SingleBatchResponse> InvoicesBatchResponseList { get; set; }
    }

    public class BatchUploadedInvoiceResponse : BaseInvoiceResponse
    { 
    
    }
}
