/*
 * Stand-in for Microsoft.Practices.Unity.Interception (Unity's interception extension), written for
 * this project: the call handler contracts and the pipeline that runs the handlers of a call in
 * turn before the target itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Returns the next step of the pipeline: the next handler, or the target at the end.</summary>
    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    /// <summary>One step of the pipeline.</summary>
    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    /// <summary>Code run around an intercepted call; calls getNext()(input, getNext) to go on.</summary>
    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        /// <summary>Handlers of a call run in ascending order.</summary>
        int Order { get; set; }
    }

    /// <summary>Decides whether a policy's handlers apply to a method.</summary>
    public interface IMatchingRule
    {
        bool Matches(MethodBase member);
    }

    /// <summary>Matches every method.</summary>
    public class AnyMatchingRule : IMatchingRule
    {
        public bool Matches(MethodBase member)
        {
            return true;
        }
    }

    /// <summary>The arguments of an intercepted call, by position or by parameter name.</summary>
    public interface IParameterCollection : IEnumerable
    {
        int Count { get; }
        object this[int index] { get; set; }
        object this[string parameterName] { get; }
        string ParameterName(int index);
    }

    /// <summary>An intercepted call on its way to the target.</summary>
    public interface IMethodInvocation
    {
        object Target { get; }
        MethodBase MethodBase { get; }
        IParameterCollection Arguments { get; }
        IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);
        IMethodReturn CreateExceptionMethodReturn(Exception ex);
    }

    /// <summary>The outcome of an intercepted call: its return value or the exception it threw.</summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }
        Exception Exception { get; set; }
    }

    internal sealed class ParameterCollection : IParameterCollection
    {
        private readonly object[] _arguments;
        private readonly ParameterInfo[] _parameters;

        public ParameterCollection(object[] arguments, ParameterInfo[] parameters)
        {
            _arguments = arguments;
            _parameters = parameters;
        }

        public int Count
        {
            get { return _arguments.Length; }
        }

        public object this[int index]
        {
            get { return _arguments[index]; }
            set { _arguments[index] = value; }
        }

        public object this[string parameterName]
        {
            get
            {
                for (int i = 0; i < _parameters.Length; i++)
                    if (_parameters[i].Name == parameterName)
                        return _arguments[i];
                throw new ArgumentException("No parameter named " + parameterName, "parameterName");
            }
        }

        public string ParameterName(int index)
        {
            return _parameters[index].Name;
        }

        public IEnumerator GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }
    }

    internal sealed class MethodReturn : IMethodReturn
    {
        public object ReturnValue { get; set; }
        public Exception Exception { get; set; }
    }

    internal sealed class MethodInvocation : IMethodInvocation
    {
        private readonly object[] _arguments;

        public MethodInvocation(object target, MethodBase method, object[] arguments)
        {
            Target = target;
            MethodBase = method;
            _arguments = arguments;
            Arguments = new ParameterCollection(arguments, method.GetParameters());
        }

        public object Target { get; private set; }
        public MethodBase MethodBase { get; private set; }
        public IParameterCollection Arguments { get; private set; }

        public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
        {
            return new MethodReturn { ReturnValue = returnValue };
        }

        public IMethodReturn CreateExceptionMethodReturn(Exception ex)
        {
            return new MethodReturn { Exception = ex };
        }

        /// <summary>The last step of every pipeline: the call on the target itself.</summary>
        public static IMethodReturn InvokeTarget(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            var invocation = (MethodInvocation)input;
            try
            {
                object result = invocation.MethodBase.Invoke(invocation.Target, invocation._arguments);
                return invocation.CreateMethodReturn(result);
            }
            catch (TargetInvocationException ex)
            {
                return invocation.CreateExceptionMethodReturn(ex.InnerException);
            }
        }
    }

    /// <summary>Runs the handlers of one call in order, the target last.</summary>
    internal sealed class HandlerPipeline
    {
        private readonly List<ICallHandler> _handlers;

        public HandlerPipeline(IEnumerable<ICallHandler> handlers)
        {
            _handlers = new List<ICallHandler>(handlers);
            // A stable sort, so handlers of equal Order keep the order of their policies.
            for (int i = 1; i < _handlers.Count; i++)
                for (int j = i; j > 0 && _handlers[j - 1].Order > _handlers[j].Order; j--)
                {
                    var swap = _handlers[j];
                    _handlers[j] = _handlers[j - 1];
                    _handlers[j - 1] = swap;
                }
        }

        public IMethodReturn Invoke(IMethodInvocation input, InvokeHandlerDelegate target)
        {
            int index = -1;
            GetNextHandlerDelegate getNext = null;
            getNext = () =>
            {
                index++;
                return index < _handlers.Count ? (InvokeHandlerDelegate)_handlers[index].Invoke : target;
            };
            return getNext()(input, getNext);
        }
    }
}
