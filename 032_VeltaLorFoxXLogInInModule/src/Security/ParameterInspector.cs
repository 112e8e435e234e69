/*
 * Does nothing: it is attached to every client and service operation by MessageInspector, and its
 * BeforeCall returns null as the correlation state passed to AfterCall.
 */
using System.ServiceModel.Dispatcher;
using VeltaLor.Infrastructure;
using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.FoxX.LogInInModule.Security
{
    public class ParameterInspector : IParameterInspector
    {

        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
        }

        public object BeforeCall(string operationName, object[] inputs)
        {
            return null;
        }
    }
}
