/*
 * A serializable holder for one filter condition: its ordered expression list, which starts as
 * null and can only be replaced whole.
 */
using System.ComponentModel;

namespace VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding
{
    [System.Serializable]
    public class Condition
    {
        private BindingList<Expression> _expressionList;

        public BindingList<Expression> ExpressionList
        {
            get { return _expressionList; }
            set { _expressionList = value; }
        }
    }
}
