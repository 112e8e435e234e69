namespace VeltaLor.Infrastructure.Linking
{
    /// <summary>
    /// Kind of object a linked screen passes to the others of its link context.
    /// </summary>
    public enum LinkIdentifiers
    {
        Default,
        Client,
        ClientLinkingIdentifier,
        ClientObj,
        Clients,
        Funds,
        Index,
        Instrument,
        Order,
        Orders,
        Product,
        Symbol,
        SymbolLinkingIdentifier,
        Symbols,
        Ticket
    }
}
