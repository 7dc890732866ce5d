/*
 * Extends RequestParams with one flag choosing the service path for an update request; the empty
 * constructor leaves it false.
 */
using System;

namespace Torvemex.VFDProcess.Core
{
    public class UpdateRequestParams : RequestParams
    {
        public UpdateRequestParams()
        { 
        }

        /// <summary>
        /// Service Type - If it is NTR
        /// True - Normal way
        /// False - Self Host Server
        /// </summary>
        public bool IsNonNTR { get; set; }
    }
}
