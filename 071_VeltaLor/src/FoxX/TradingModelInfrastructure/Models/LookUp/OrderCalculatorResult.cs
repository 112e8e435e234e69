using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
	/// <summary>
	/// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
	/// </summary>
	[Serializable]
	public class OrderCalculatorType : BaseDomainLookup
	{
		#region Public Fields
		public const string ConstantName = "ORDER_CALC_TYPE";

		public bool IsBuy
		{
			get { return "1".Equals(ID); }
		}
		#endregion	
	}


	public class OrderContract : BaseModel 
    {
	    public int RemainingQuantity { get; set; }
	 } 

}
