/*
 * Extends the service-reference Ticket with write-only integer properties that turn the service's
 * numeric codes into the base class's boolean fields. For the guarantee, prorated and
 * exceed-quantity flags, 1 means true and any other value false.
 */
using VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference;

namespace VeltaLor.FoxX.InstitutionalTradingCom.Models
{
    public class ExtendedWebServiceTicket : Ticket
    {
        public int MasterTicketStatusExtended
        {
            set
            {
                // A master status of 1 sets hasOrders and 2 sets hasSubTickets; any other value
                // clears both, so the two are never true together.
                switch (value)
                {
                    case 1:
                        hasOrders = true;
                        hasSubTickets = false;
                        break;

                    case 2:
                        hasOrders = false;
                        hasSubTickets = true;
                        break;

                    default:
                        hasOrders = false;
                        hasSubTickets = false;
                        break;
                }
            }
        }

        public int GuaranteeExtended
        {
            set { guarantee = 1 == value; }
        }

        public int ProratedExtended
        {
            set { proratedTicket = 1 == value; }
        }

        public int ExceedTicketQuantityExtended
        {
            set { exceedTicketQuatity = 1 == value; }
        }
    }
}
