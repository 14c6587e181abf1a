using System;

namespace SharedKernel.Global
{
    /// <summary>A violation of the workflow's own rules; answered with 400.</summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message) { }
    }
}
