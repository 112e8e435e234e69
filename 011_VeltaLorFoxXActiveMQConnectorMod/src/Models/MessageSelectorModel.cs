/*
 * Declares an empty model type whose only member is a parameterless constructor.
 */
namespace VeltaLor.FoxX.ActiveMQConnectorModule.Models
{
    public class MessageSelectorModel
    {
        public MessageSelectorModel()
        { }
    }
}
