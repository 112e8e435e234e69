/*
 * Lists four market session states, from pre-open through closed.
 */
namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums
{
	public enum MarketSessionStatus
	{
		PRE_OPENED,
		OPENED,
		PRE_CLOSED,
		CLOSED
	}
}
