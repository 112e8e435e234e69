/*
 * Pairs one order's details with a list of its transactions. Both properties raise change
 * notifications when replaced, and the BindingList also raises its own list-change events when
 * items are added or removed.
 */
using System.ComponentModel;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    public class OrderTransactionDetails : BaseBusiness
    {
        #region Fields

        protected BindingList<Transaction> _transactionModels;
        protected OrderDetails _orderDetailsModel;

        #endregion

        #region Constructor

        public OrderTransactionDetails(OrderDetails orderDetails)
        {
            OrderDetails = orderDetails;
            // The list starts empty rather than null, so transactions can be added right after
            // construction. Assigning a new list through the setter raises a Transactions
            // notification.
            Transactions = new BindingList<Transaction>();
        }

        #endregion

        #region Properties

        public OrderDetails OrderDetails
        {
            get { return _orderDetailsModel; }
            set
            {
                _orderDetailsModel = value;
                OnPropertyChanged("OrderDetails");
            }
        }

        public BindingList<Transaction> Transactions
        {
            get { return _transactionModels; }
            set
            {
                _transactionModels = value;
                OnPropertyChanged("Transactions");
            }
        }

        #endregion
    }
}
