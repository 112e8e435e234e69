/*
 * Parameter inspector that StoreMessageInspector attaches to client and service operations. Before
 * each call it passes the first input argument, if there is one, to
 * ConnectorsHandlings.SetSpecifiedFields. After calls it does nothing, and it returns no
 * correlation state.
 */
using System.ServiceModel.Dispatcher;
using VeltaLor.Infrastructure.Utilities.Connectors;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Security
{
    public class StoreParameterInspector : IParameterInspector
    {
        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
        }

        public object BeforeCall(string operationName, object[] inputs)
        {
            if (inputs != null && inputs.Length > 0)
            {
                ConnectorsHandlings.SetSpecifiedFields(inputs[0]);
            }

            return null;
        }
    }
}
