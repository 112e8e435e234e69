using System.Diagnostics;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace VeltaLor.Infrastructure.Tracing
{
    /// <summary>
    /// Call handler of the tracing policy: when TracingMode is on, writes each intercepted call,
    /// its duration and any exception to Tracing.log; the call itself runs unchanged.
    /// </summary>
    public class TraceCallHandler : ICallHandler
    {
        private const string TraceFileName = "Tracing.log";

        public int Order { get; set; }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            if (!Constants.Constants.TracingMode)
                return getNext()(input, getNext);

            string method = input.MethodBase.DeclaringType.FullName + "." + input.MethodBase.Name;
            Stopwatch watch = Stopwatch.StartNew();
            IMethodReturn result = getNext()(input, getNext);
            watch.Stop();
            string message = result.Exception == null
                ? method + " took " + watch.ElapsedMilliseconds + " ms"
                : method + " failed after " + watch.ElapsedMilliseconds + " ms: " + result.Exception;
            InfrastructureFacade.Instance.Logger.Log(message, Category.Debug, Priority.Low, TraceFileName);
            return result;
        }
    }
}
