namespace VeltaLor.FoxX.TradingModelInfrastructure.Enums
{
    /// <summary>
    /// Mode of an order-entry screen. The order-entry pieces name each of the four modes under
    /// several names; every name below stands for one of them.
    /// </summary>
    public enum ScreenMode
    {
        /// <summary>Entering a new order.</summary>
        NewOrder,
        New = NewOrder,
        Create = NewOrder,
        Add = NewOrder,
        PlaceNew = NewOrder,
        Placement = NewOrder,
        OrderEntry = NewOrder,
        Trading = NewOrder,
        Working = NewOrder,
        Edit = NewOrder,
        Simple = NewOrder,

        /// <summary>Modifying an order that is already placed.</summary>
        ModifyOrder,
        Modify = ModifyOrder,
        ModifyExisting = ModifyOrder,
        Modification = ModifyOrder,
        Update = ModifyOrder,
        Amend = ModifyOrder,
        Order = ModifyOrder,
        Read = ModifyOrder,
        OrderReporting = ModifyOrder,

        /// <summary>A saved (basket) or duplicated order, placed as a new one.</summary>
        SavedOrder,
        Duplicate = SavedOrder,

        /// <summary>Building a conditional order.</summary>
        ConditionalOrder
    }
}
