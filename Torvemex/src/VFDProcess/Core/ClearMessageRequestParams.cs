/*
 * Request parameters that name the message token to clear.
 */
using System;


namespace Torvemex.VFDProcess.Core
{
    public class ClearMessageRequestParams : RequestParams
    {
        public ClearMessageRequestParams()
        {
            // Starting from an empty string means readers get "" rather than null until a token is
            // set.
            this.MessageToken = String.Empty;
        }
        private string _MessageToken;

        public string MessageToken
        {
            get { return _MessageToken; }
            set { _MessageToken = value; }
        }
    }
}
