/*
 * Stand-in for Microsoft.Practices.Unity.Interception (Unity's interception extension), written for
 * this project: the interface interceptor, a proxy of the interface that sends each call through
 * the handlers that apply to the method, then to the target.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Wraps one object in a proxy of the requested type.</summary>
    public interface IInstanceInterceptor
    {
        bool CanIntercept(Type t);
        object CreateProxy(Type typeToIntercept, object target, Func<MethodBase, IList<ICallHandler>> handlersFor);
    }

    /// <summary>Intercepts calls made through an interface.</summary>
    public class InterfaceInterceptor : IInstanceInterceptor
    {
        public bool CanIntercept(Type t)
        {
            return t.IsInterface;
        }

        public object CreateProxy(Type typeToIntercept, object target, Func<MethodBase, IList<ICallHandler>> handlersFor)
        {
            if (!typeToIntercept.IsInstanceOfType(target))
                throw new ArgumentException(target.GetType() + " does not implement " + typeToIntercept, "target");
            return new InterfaceProxy(typeToIntercept, target, handlersFor).GetTransparentProxy();
        }

        private sealed class InterfaceProxy : RealProxy
        {
            private readonly object _target;
            private readonly Func<MethodBase, IList<ICallHandler>> _handlersFor;

            public InterfaceProxy(Type interfaceType, object target, Func<MethodBase, IList<ICallHandler>> handlersFor)
                : base(interfaceType)
            {
                _target = target;
                _handlersFor = handlersFor;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object[] arguments = call.Args;
                var input = new MethodInvocation(_target, call.MethodBase, arguments);

                IMethodReturn result = new HandlerPipeline(_handlersFor(call.MethodBase)).Invoke(input, MethodInvocation.InvokeTarget);

                if (result.Exception != null)
                    return new ReturnMessage(result.Exception, call);
                return new ReturnMessage(result.ReturnValue, arguments, arguments.Length, call.LogicalCallContext, call);
            }
        }
    }
}
