/*
 * Plain data holder for a service reply: its OperationResult, a reply code, messages in two
 * languages and any exception.
 */
using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.Infrastructure.Models
{
    public class ResponseBase
    {
        public OperationResult Result { get; set; }
        public System.String ReplayCode { get; set; }
        public System.String ReplayMessage { get; set; }
        public System.String ArabicReplayMessage { get; set; }
        public Exception Error { get; set; }
    }
}
