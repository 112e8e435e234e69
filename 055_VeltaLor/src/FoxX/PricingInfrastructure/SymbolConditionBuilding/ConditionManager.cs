/*
 * Filters a bindable collection with a condition the user builds. Each Expression holds an
 * optional operand, a numeric field, a comparison and a value. ValidateCondition checks each row,
 * and ConvertConditionToString turns the valid rows into predicate text that GetResults applies to
 * the source through a string-taking Where. ValidateConditions gathers every row's errors into one
 * localized message for display. The static pair ConvertExpressionListToString and
 * ConvertStringToExpressionList store a condition as text and rebuild it, matching field IDs
 * against the numeric price-feed columns. Condition must be set before validating or filtering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;
using Microsoft.Practices.ObjectBuilder2;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConditionBuilding;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding
{
    /// <summary>
    /// T is the element type the predicate text is evaluated against, so the field IDs written into
    /// that text are resolved against T.
    /// </summary>
    public class ConditionManager<T> : INotifyPropertyChanged
    {
        #region Variables
        private Condition _condition;
        private BindingList<T> _sourceCollection;
        /// <summary>
        /// The latest filtered copy made by GetResults. It stays null until GetResults filters with
        /// at least one valid expression; the list-change handler then keeps it in step with the source.
        /// </summary>
        private BindingList<T> _filteredResult;
        #endregion

        public Condition Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        public BindingList<T> SourceCollection
        {
            get { return _sourceCollection; }
            set
            {
                if (_sourceCollection != null)
                    _sourceCollection.ListChanged -= sourceCollection_ListChanged;
                _sourceCollection = value;
            }
        }

        /// <summary>
        /// Without a condition, GetResults returns the source unchanged and ValidateConditions
        /// reports ConditionNull until Condition is assigned.
        /// </summary>
        public ConditionManager(BindingList<T> sourceCollection)
        {
            _sourceCollection = sourceCollection;
        }

        public ConditionManager(BindingList<T> sourceCollection, Condition condition)
        {
            _sourceCollection = sourceCollection;
            _condition = condition;
        }

        /// <summary>
        /// Returns true only when every row passes, and message is then empty. Each failing row
        /// adds a header with its 1-based number followed by one line per error. For example, a
        /// second row with no value gives the ErrorAt and Expression captions plus "2:", then the
        /// EmptyConditionValue text. A null condition or a null list returns false with the
        /// ConditionNull text.
        /// </summary>
        public bool ValidateConditions(out string message)
        {
            StringBuilder messageBuilder = new StringBuilder();

            if (_condition != null && _condition.ExpressionList != null)
            {
                string errorAtLabel = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "ErrorAt")
                              + " " + InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "Expression") + " ";

                string[] errors;
                for (int i = 0; i < _condition.ExpressionList.Count; i++)
                {
                    Expression expression = _condition.ExpressionList[i];
                    if (!ValidateCondition(expression, out errors))
                    {
                        messageBuilder.AppendLine(errorAtLabel + (i + 1).ToString() + ":");
                        errors.ForEach(s=> messageBuilder.AppendLine(s));
                    }
                }
                message = messageBuilder.ToString();
                return string.IsNullOrEmpty(messageBuilder.ToString());
            }
            else
            {
                message = InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "ConditionNull");
                return false;
            }
        }

        /// <summary>
        /// Collects every problem in one row instead of stopping at the first one, and reads
        /// Condition, which must be set. The operand rule depends on position: the first row must
        /// have no operand (null, or an empty DisplayName), and every later row must have one. This
        /// way an operand only ever joins a row to the row before it.
        /// </summary>
        public bool ValidateCondition(Expression expression, out string[] errors)
        {
            List<string> errorList = new List<string>();

            bool isFirstRow = this.Condition.ExpressionList != null
                && this.Condition.ExpressionList.Count > 0
                && expression == this.Condition.ExpressionList[0];

            if (expression.Field == null)
            {
                errorList.Add(InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "EmptyConditionField"));
            }

            if (string.IsNullOrEmpty(expression.WatchedValue))
            {
                errorList.Add(InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "EmptyConditionValue"));
            }

            if ((expression.OperandType == null && !isFirstRow)
                || (expression.OperandType != null && (expression.OperandType.DisplayName == String.Empty) && (!isFirstRow)))
            {
                errorList.Add(InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "EmptyConditionOperand"));
            }

            if ((expression.OperandType != null && (expression.OperandType.DisplayName != String.Empty)) && isFirstRow)
            {
                errorList.Add(InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "FirstRowOperand"));
            }

            if (expression.OperatorType == null)
            {
                errorList.Add(InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", "EmptyConditionOperator"));
            }

            errors = errorList.ToArray();
            return errorList.Count == 0;
        }

        /// <summary>
        /// With a source and at least one valid expression, returns a new list of the matching items and
        /// keeps it in _filteredResult, which the source's list changes then update. Otherwise it
        /// returns the source collection itself, so changes to that result reach the source.
        /// </summary>
        public BindingList<T> GetResults()
        {
            if (_sourceCollection != null && _condition != null && _condition.ExpressionList != null && _condition.ExpressionList.Count > 0)
            {
                string predicate = this.ConvertConditionToString(_condition);
                // ToList takes a snapshot of the matches, so this list holds its own items apart
                // from the source.
                if (predicate.Length > 0)
                {
                    _sourceCollection.ListChanged -= sourceCollection_ListChanged;
                    _sourceCollection.ListChanged += sourceCollection_ListChanged;
                    return _filteredResult = new BindingList<T>(_sourceCollection.AsQueryable().Where(predicate).ToList());
                }
            }

            return _sourceCollection;
        }

        /// <summary>
        /// Writes each valid row in order, with a space after every token. For example, one row
        /// with field X, GreaterThan and 10 gives "X &gt; 10 ". Rows that fail ValidateCondition
        /// are skipped without any error, and a base operand, or one with no row written before it,
        /// writes no keyword.
        /// </summary>
        public string ConvertConditionToString(Condition condition)
        {
            StringBuilder expressionString = new StringBuilder();
            foreach (Expression expression in condition.ExpressionList)
            {
                var errors = new string[] { };
                if (ValidateCondition(expression, out errors))
                {
                    if ((expression.OperandType != null) && expression.OperandType.Operand != VeltaLor.Infrastructure.ConditionBuilding.Operand.BaseOperand && expressionString.Length > 0)
                    {
                        expressionString.Append(expression.OperandType.Operand == VeltaLor.Infrastructure.ConditionBuilding.Operand.AndOperand ? "and" : "or");
                        expressionString.Append(" ");
                    }
                    expressionString.Append(expression.Field.ExtendedID);
                    expressionString.Append(" ");
                    expressionString.Append(ConvertOperator(expression.OperatorType.Operator));
                    expressionString.Append(" ");
                    expressionString.Append(expression.WatchedValue);
                    expressionString.Append(" ");
                }
            }
            return expressionString.ToString();
        }

        /// <summary>
        /// Writes the same text as ConvertConditionToString but without validating, so every row is
        /// written. A row with a null Field or OperatorType throws NullReferenceException.
        /// </summary>
        public static string ConvertExpressionListToString(BindingList<Expression> expressions)
        {
            StringBuilder expressionString = new StringBuilder();
            foreach (Expression expression in expressions)
            {
                if ((expression.OperandType != null) && expression.OperandType.Operand != VeltaLor.Infrastructure.ConditionBuilding.Operand.BaseOperand)
                {
                    expressionString.Append(expression.OperandType.Operand == VeltaLor.Infrastructure.ConditionBuilding.Operand.AndOperand ? "and" : "or");
                    expressionString.Append(" ");
                }
                expressionString.Append(expression.Field.ExtendedID);
                expressionString.Append(" ");
                expressionString.Append(ConvertOperator(expression.OperatorType.Operator));
                expressionString.Append(" ");
                expressionString.Append(expression.WatchedValue);
                expressionString.Append(" ");
            }
            return expressionString.ToString();
        }

        /// <summary>
        /// Returns null for null or empty text, and for any text that fails to parse, because every
        /// exception is caught. Each segment reads an optional AND/OR keyword in any case, then a
        /// field ID, an operator and a value. For example, "X &gt; 10 AND Y &lt;= 5" gives a base
        /// row X &gt; 10 and an And row Y &lt;= 5.
        /// </summary>
        public static BindingList<Expression> ConvertStringToExpressionList(string conditionString)
        {
            try
            {
                if (string.IsNullOrEmpty(conditionString))
                {
                    return null;
                }

                BindingList<Expression> expressions = new BindingList<Expression>();

                foreach (string expressionItem in ConstructExpressions(conditionString))
                {
                    Expression expression = new Expression();

                    string[] expressionArray = expressionItem.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    if (expressionArray[i].ToUpper().Equals("AND"))
                    {
                        expression.OperandType = new OperandType() { Operand = Operand.AndOperand };
                        i++;
                    }
                    else if (expressionArray[i].ToUpper().Equals("OR"))
                    {
                        expression.OperandType = new OperandType() { Operand = VeltaLor.Infrastructure.ConditionBuilding.Operand.OrOperand };
                        i++;
                    }
                    else
                    {
                        expression.OperandType = new OperandType() { Operand = VeltaLor.Infrastructure.ConditionBuilding.Operand.BaseOperand };
                    }
                    // An ID that is not among the numeric columns leaves Field null instead of
                    // failing, so that row later fails ValidateCondition.
                    expression.Field = SymbolPriceFeedModelField.NumericColumns.FirstOrDefault(f => f.ExtendedID.Equals(expressionArray[i]));
                    i++;
                    expression.OperatorType = new OperatorType() { Operator = ConvertToOperator(expressionArray[i]) };
                    i++;
                    // Too few tokens make the indexing throw IndexOutOfRangeException, which the
                    // catch turns into null. Any tokens after the value are ignored.
                    expression.WatchedValue = expressionArray[i];
                    expressions.Add(expression);
                }

                return expressions;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts a new segment at each and/or token, so the keyword leads its segment. For
        /// example, "X &gt; 10 or Y &lt; 3" gives "X &gt; 10 " and "or Y &lt; 3 ". Text that begins
        /// with a keyword produces an empty first segment, and the caller then returns null.
        /// </summary>
        private static IEnumerable<string> ConstructExpressions(string conditionString)
        {
            List<string> ExpressionList = new List<string>();
            string expression = string.Empty;

            string[] expressionArray = conditionString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in expressionArray)
            {
                if (item.ToUpper().Equals("AND") || item.ToUpper().Equals("OR"))
                {
                    ExpressionList.Add(expression);
                    expression = item + " ";
                }
                else
                {
                    expression += item + " ";
                }
            }
            ExpressionList.Add(expression);
            return ExpressionList;
        }

        private static string ConvertOperator(VeltaLor.Infrastructure.ConditionBuilding.Operator op)
        {
            switch (op)
            {
                case VeltaLor.Infrastructure.ConditionBuilding.Operator.Equal:
                    return "=";
                case VeltaLor.Infrastructure.ConditionBuilding.Operator.GeaterThan:
                    return ">";
                case VeltaLor.Infrastructure.ConditionBuilding.Operator.GeaterThanEqual:
                    return ">=";
                case VeltaLor.Infrastructure.ConditionBuilding.Operator.LessThan:
                    return "<";
                case VeltaLor.Infrastructure.ConditionBuilding.Operator.LessThanEqual:
                    return "<=";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The symbol text must match exactly, and anything unrecognised becomes Equal.
        /// </summary>
        private static VeltaLor.Infrastructure.ConditionBuilding.Operator ConvertToOperator(string op)
        {
            switch (op)
            {
                case "=":
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.Equal;
                case ">":
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.GeaterThan;
                case ">=":
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.GeaterThanEqual;
                case "<":
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.LessThan;
                case "<=":
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.LessThanEqual;
                default:
                    return VeltaLor.Infrastructure.ConditionBuilding.Operator.Equal;
            }
        }

        #region INotifyPropertychangedEvent

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks only the added or changed item by putting it in a one-item list and running the
        /// same predicate text over it, then adds it to or removes it from _filteredResult; a deletion
        /// drops the filtered items the source no longer holds. GetResults subscribes it, and it does
        /// nothing without a condition or before GetResults has created _filteredResult.
        /// </summary>
        private void sourceCollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_condition == null)
                return;
            bool isFitCondition = false;
            if (_condition.ExpressionList != null && _condition.ExpressionList.Count > 0)
            {
                string predicate = this.ConvertConditionToString(_condition);
                if (predicate.Length == 0 || _filteredResult == null)
                    return;
                if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged)
                {
                    BindingList<T> tempCollection = new BindingList<T>() { _sourceCollection[e.NewIndex] };
                    if (tempCollection.AsQueryable().Where(predicate).Count() == 1)
                    {
                        isFitCondition = true;
                    }
                }
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        if (isFitCondition)
                        {
                            _filteredResult.Add(_sourceCollection[e.NewIndex]);
                        }
                        break;
                    case ListChangedType.ItemChanged:
                        T changedItem = _sourceCollection[e.NewIndex];
                        if (isFitCondition && !_filteredResult.Contains(changedItem))
                            _filteredResult.Add(changedItem);
                        else if (!isFitCondition && _filteredResult.Contains(changedItem))
                            _filteredResult.Remove(changedItem);
                        OnPropertyChanged(e);
                        break;
                    case ListChangedType.ItemDeleted:
                        for (int i = _filteredResult.Count - 1; i >= 0; i--)
                        {
                            if (!_sourceCollection.Contains(_filteredResult[i]))
                                _filteredResult.RemoveAt(i);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged named after the changed property. Changes that carry no
        /// PropertyDescriptor raise nothing.
        /// </summary>
        private void OnPropertyChanged(ListChangedEventArgs e)
        {
            if (PropertyChanged != null && e.PropertyDescriptor != null)
            {
                PropertyChangedEventArgs evt = new PropertyChangedEventArgs(e.PropertyDescriptor.Name);
                PropertyChanged(this, evt);
            }
        }

        #endregion INotifyPropertychangedEvent
    }
}
