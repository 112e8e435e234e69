using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	/// <summary>
	/// A market's summary: the shares of the traded value by nationality (Egyptians, Arabs, foreigners)
	/// and by investor kind (institutions, retail).
	/// </summary>
	[Serializable]
	public class MarketSummaryFeedModel : BaseFeedModel
	{
		private decimal? _egyptPercentValue;
		private decimal? _arabPercentValue;
		private decimal? _foreignersPercentValue;
		private decimal? _institutionPercentValue;
		private decimal? _retailPercentValue;

		public override FeedMessageTypes MessageType => FeedMessageTypes.SummaryFeed;

		public decimal? EgyptPercentValue
		{
			get => _egyptPercentValue;
			set { _egyptPercentValue = value; OnPropertyChanged(nameof(EgyptPercentValue)); }
		}

		public decimal? ArabPercentValue
		{
			get => _arabPercentValue;
			set { _arabPercentValue = value; OnPropertyChanged(nameof(ArabPercentValue)); }
		}

		public decimal? ForeignersPercentValue
		{
			get => _foreignersPercentValue;
			set { _foreignersPercentValue = value; OnPropertyChanged(nameof(ForeignersPercentValue)); }
		}

		public decimal? InstitutionPercentValue
		{
			get => _institutionPercentValue;
			set { _institutionPercentValue = value; OnPropertyChanged(nameof(InstitutionPercentValue)); }
		}

		public decimal? RetailPercentValue
		{
			get => _retailPercentValue;
			set { _retailPercentValue = value; OnPropertyChanged(nameof(RetailPercentValue)); }
		}

		/// <summary>
		/// A feed update carries only the fields that changed: the others stay as they are.
		/// </summary>
		public override void UpdateFeedProperties(BaseFeedModel updateModel)
		{
			base.UpdateFeedProperties(updateModel);
			if (!(updateModel is MarketSummaryFeedModel summary)) return;
			if (summary.EgyptPercentValue.HasValue) EgyptPercentValue = summary.EgyptPercentValue;
			if (summary.ArabPercentValue.HasValue) ArabPercentValue = summary.ArabPercentValue;
			if (summary.ForeignersPercentValue.HasValue) ForeignersPercentValue = summary.ForeignersPercentValue;
			if (summary.InstitutionPercentValue.HasValue) InstitutionPercentValue = summary.InstitutionPercentValue;
			if (summary.RetailPercentValue.HasValue) RetailPercentValue = summary.RetailPercentValue;
		}
	}
}
