/*
 * Wraps an Operator value for condition building and shows it as its comparison symbol. ToString
 * returns the same symbol, so lists and combo boxes can display the object directly.
 */
using System;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.Infrastructure.ConditionBuilding
{
    [Serializable]
    public class OperatorType
    {
        private Operator _operator;

        public string DisplayName
        {
            get
            {
                switch (Operator)
                {
                    case Operator.EqualTo:
                        return "=";
                    case Operator.GreaterThan:
                        return ">";
                    case Operator.GreaterThanOrEqual:
                        return ">=";
                    case Operator.LessThan:
                        return "<";
                    case Operator.LessThanOrEqual:
                        return "<=";
                    // Any other Operator value shows as an empty string.
                    default:
                        return "";
                }
            }
        }

        public Operator Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
