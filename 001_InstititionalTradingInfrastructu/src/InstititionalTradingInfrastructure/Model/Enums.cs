using VeltaLor.Infrastructure.Attributes;

namespace InstititionalTradingInfrastructure.Model
{
    public enum AttachType
    {
        [StringValue("A")] AttachOrders,
        [StringValue("D")] DetachOrder
    }

    public enum TickertOrderTypesEnum
    {
        TicketOrders,
        TicketAcceptedOrders,
        TicketMatchingOrders
    }
}
