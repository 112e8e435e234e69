/*
 * Stand-in for Microsoft.Practices.EnterpriseLibrary exception handling, written for this project:
 * ExceptionPolicy runs the handlers that the application's configuration file names for a policy
 * and an exception type (see ExceptionHandlingSettings for the configuration section).
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>One step of a policy: takes the exception and returns the one the next step gets.</summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    /// <summary>What the policy asks of its caller once the handlers have run.</summary>
    internal enum PostHandlingAction
    {
        /// <summary>The exception is dealt with; HandleException returns false.</summary>
        None,
        /// <summary>HandleException returns true: the caller should rethrow.</summary>
        NotifyRethrow,
        /// <summary>HandleException throws the exception the last handler returned.</summary>
        ThrowNewException
    }

    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs the handlers configured for the policy and for the closest configured base type of
        /// the exception. Returns true when the caller should rethrow: the entry says so, or no
        /// entry of the policy covers the exception's type.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            ExceptionPolicyData policy = ExceptionHandlingSettings.GetPolicy(policyName);
            ExceptionTypeData entry = null;
            for (Type type = exceptionToHandle.GetType(); type != null && entry == null; type = type.BaseType)
                entry = policy.FindEntry(type);
            if (entry == null)
                return true;

            Guid handlingInstanceId = Guid.NewGuid();
            Exception current = exceptionToHandle;
            foreach (IExceptionHandler handler in entry.Handlers)
                current = handler.HandleException(current, handlingInstanceId);

            switch (entry.PostHandlingAction)
            {
                case PostHandlingAction.NotifyRethrow:
                    return true;
                case PostHandlingAction.ThrowNewException:
                    throw current;
                default:
                    return false;
            }
        }
    }
}
