/*
 * Holds one trade update for a symbol and exposes it as both an OHLCV item and a tick, so
 * consumers of either interface read the same object. UpdateAllProperties merges an incoming
 * update into an existing instance after the base class copies its part. Equals relies only on the
 * base hash value, while EqualsValue compares symbol identity and each trade field.
 */
using System;
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
	[Serializable]
	public class TradeFeedModel : BaseFeedModel, IOHLCVItem, ITickItem
	{
		#region Fields
		/// <summary>
		/// Excluded from both binary and XML serialization, so a deserialized instance has no
		/// Symbol until one is assigned.
		/// </summary>
		[NonSerialized, XmlIgnore]
		private Symbol _symbol;
		#endregion


		public override int GetHashCode() => base.ObjectHashCode;
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Equality rests only on ObjectHashCode, so instances with equal hash values count as
			// equal whatever their trade fields.
			return obj is TradeFeedModel t && GetHashCode() == t.GetHashCode();
		}

		public bool EqualsValue(object obj)
		{
			if (obj == null)
				return false;
			if (!GetType().Equals(obj.GetType()))
				return false;
			if (obj is TradeFeedModel other)
			{
				// Symbol is compared by reference, so two Symbol objects with identical data still
				// differ.
				return ReferenceEquals(Symbol, other.Symbol) &&
					Change == other.Change &&
					ChangeDirection == other.ChangeDirection &&
					ChangePercentage == other.ChangePercentage &&
					ClosePrice == other.ClosePrice &&
					ExecutionTime == other.ExecutionTime &&
					HighPrice == other.HighPrice &&
					Splits == other.Splits &&
					TradePrice == other.TradePrice &&
					LowPrice == other.LowPrice &&
					LastTradeVolume == other.LastTradeVolume &&
					TradeQuantity == other.TradeQuantity &&
					OpenPrice == other.OpenPrice;
			}
			return false;
		}

		#region Symbol
		[XmlIgnore]
		public Symbol Symbol
		{
			get => _symbol;
			set
			{
				_symbol = value;
				OnPropertyChanged(nameof(Symbol));
			}
		}
		#endregion
		#region BaseFeedModel
		public override FeedMessageTypes MessageType => FeedMessageTypes.TRADES;
		#endregion

		#region public properties
		public string ChangeDirection { get; set; }

		public int Splits { get; set; }

		public decimal Change { get; set; }

		public decimal ChangePercentage { get; set; }

		public decimal TradePrice { get; set; }

		public long LastTradeVolume { get; set; }

		public long TradeQuantity { get; set; }

		public decimal OpenPrice { get; set; }

		public decimal HighPrice { get; set; }

		public decimal LowPrice { get; set; }

		public decimal ClosePrice { get; set; }

		public DateTime ExecutionTime { get; set; }

		#endregion
		#region IOHLCVItem
		public decimal Open => OpenPrice;
		public decimal High => HighPrice;
		public decimal Low => LowPrice;
		public bool IsAggregate { get; set; } = false;
		#endregion
		#region ITickItem
		/// <summary>
		/// Returns the symbol's ID, so Symbol must be assigned before tick consumers read it.
		/// </summary>
		string ITickItem.Symbol => Symbol.ID;
		public DateTime TimeStamp => ExecutionTime;
		public long Volume => TradeQuantity;
		/// <summary>
		/// Aggregate bars report the close, ticks the last trade: IsAggregate true, ClosePrice
		/// 10.5, TradePrice 10.4 gives 10.5.
		/// </summary>
		public decimal Price => IsAggregate ? ClosePrice : TradePrice;
		#endregion


		public override void UpdateAllProperties(BaseFeedModel updateModel)
		{
			base.UpdateAllProperties(updateModel);

			// Trade fields are copied only when the update is also a TradeFeedModel; otherwise
			// only the base step applies.
			if (!(updateModel is TradeFeedModel tradeFeedModel)) return;

			ChangeDirection = tradeFeedModel.ChangeDirection;
			Splits = tradeFeedModel.Splits;
			Change = tradeFeedModel.Change;
			ChangePercentage = tradeFeedModel.ChangePercentage;
			TradePrice = tradeFeedModel.TradePrice;
			LastTradeVolume = tradeFeedModel.LastTradeVolume;
			TradeQuantity = tradeFeedModel.TradeQuantity;
			OpenPrice = tradeFeedModel.OpenPrice;
			HighPrice = tradeFeedModel.HighPrice;
			LowPrice = tradeFeedModel.LowPrice;
			ClosePrice = tradeFeedModel.ClosePrice;
			ExecutionTime = tradeFeedModel.ExecutionTime;
			Symbol = tradeFeedModel.Symbol;
		}
	}
}
