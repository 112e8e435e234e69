/*
 * Declares a contract returning a symbol typed only as object.
 */
using System.Xml.Serialization;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Interoperability
{
	public interface ISymbolProvider
	{
		object GetSymbol();
	}
}
