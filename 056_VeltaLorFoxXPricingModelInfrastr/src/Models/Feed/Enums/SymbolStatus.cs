/*
 * Names the two states a symbol can be in: active, non-active.
 */
namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums
{
	public enum SymbolStatus
	{
		ACTIVE,
		NON_ACTIVE
	}
}
