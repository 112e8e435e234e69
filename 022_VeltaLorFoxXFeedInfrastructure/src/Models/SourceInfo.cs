/*
 * Describes one feed source: its topic, its logical id and id kind, its feed and history groups,
 * the data it supports, and its categories. Activated, IsDownloadingHistory, ConnectionInfo and
 * SourceModel raise a property-changed notification through BaseModel on every set, even when the
 * value does not change. Equals compares by reference, so two SourceInfo objects with identical
 * fields are still distinct in lists and lookups.
 */
using System;
using System.Collections.Generic;

using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public class SourceInfo : BaseModel
    {
        public bool IsDelayed { get; set; }

        public string TopicName { get; set; }

        /// <summary>
        /// to note that MarketId should be located here
        /// </summary>
        public string LogicalSourceId { get; set; }

        public IdType LogicalIdType { get; set; }

        public string FeedGroupId { get; set; }

        public string HistoryGroupId { get; set; }

        public bool IsHistorySuported { get; set; }

        public bool IsPricesFeedSuported { get; set; }

        public List<string> Categories { get; set; }

        public DateTime? StartDate { get; set; }

        private bool _activated;
        public bool Activated
        {
            get { return _activated; }
            set
            {
                this._activated = value;
                this.OnPropertyChanged("Activated");
            }
        }

        private bool _isDownloadingHistory;
        public bool IsDownloadingHistory
        {
            get { return _isDownloadingHistory; }
            set
            {
                _isDownloadingHistory = value;
                this.OnPropertyChanged("IsDownloadingHistory");
            }
        }

        /// <summary>
        /// Starts null until a state is assigned.
        /// </summary>
        private FeedConnectionState? _connectionInfo;
        public FeedConnectionState? ConnectionInfo
        {
            get { return _connectionInfo; }
            set
            {
                _connectionInfo = value;
                this.OnPropertyChanged("ConnectionInfo");
            }
        }

        private BaseModel _sourceModel;
        public BaseModel SourceModel
        {
            get { return _sourceModel; }
            set
            {
                this._sourceModel = value;
                this.OnPropertyChanged("SourceModel");
            }
        }

        /// <summary>
        /// Only two distinct values exist. Every other name is an alias of MarketId (0) or SourceId
        /// (1), so for example Announcement == Source == SourceId, and code cannot tell aliases
        /// apart.
        /// </summary>
        public enum IdType
        {
            MarketId, SourceId,
            Market = MarketId, MarketID = MarketId, MARKET_ID = MarketId, ForeignID = MarketId, String = MarketId,
            Source = SourceId, DataSource = SourceId, Mediator = SourceId, Announcement = SourceId
        }

        public SourceInfo()
        {
            // New sources default to the MarketId kind.
            this.LogicalIdType = IdType.MarketId;
        }

        public override bool Equals(object obj)
        {
            // Both operands are typed as object here, so this is a reference comparison.
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
