/*
 * Declares a contract for supplying one Index object on request.
 */
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Interoperability
{
	public interface IIndexProvider
	{
		Index GetIndex();
	}
}
