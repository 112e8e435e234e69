/*
 * Both enums end with aliases that share earlier members' values: Attach equals AttachOrders (0,
 * "A"), and TicketAcceptedOrdersType equals TicketAcceptedOrders (1), so the two names compare
 * equal.
 */
using VeltaLor.Infrastructure.Attributes;

namespace InstititionalTradingInfrastructure.Model
{
    public enum AttachType
    {
        [StringValue("A")] AttachOrders,
        [StringValue("D")] DetachOrder,
        [StringValue("A")] Attach = AttachOrders,
        [StringValue("D")] Detach = DetachOrder
    }

    public enum TickertOrderTypesEnum
    {
        TicketOrders,
        TicketAcceptedOrders,
        TicketMatchingOrders,
        TicketAcceptedOrdersType = TicketAcceptedOrders,
        TicketMatchingOrdersType = TicketMatchingOrders
    }
}
