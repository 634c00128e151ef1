// Stand-in for the DevExpress WinForms control suite (DevExpress.Data.Filtering): filter criteria as a small expression tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    public enum GroupOperatorType { And, Or }

    public enum FunctionOperatorType { None, Contains, StartsWith, EndsWith, IsNullOrEmpty, Iif, IsNull, Upper, Lower, Custom }

    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Or(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
        public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }

        /// <summary>Keeps a criteria string as written; the stand-in does not evaluate criteria strings.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            // Unlike the library, a malformed string never throws here and the parameters are
            // ignored, so no placeholder is filled in.
            return string.IsNullOrWhiteSpace(criteria) ? null : new TextCriteria(criteria);
        }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }

        public static bool ReferenceEqualsNull(CriteriaOperator criteria) { return ReferenceEquals(criteria, null); }

        public static implicit operator CriteriaOperator(string value) { return new OperandValue(value); }
        public static implicit operator CriteriaOperator(int value) { return new OperandValue(value); }
        public static implicit operator CriteriaOperator(bool value) { return new OperandValue(value); }

        private sealed class TextCriteria : CriteriaOperator
        {
            private readonly string text;
            public TextCriteria(string text) { this.text = text; }
            public override string ToString() { return text; }
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }

        public override string ToString()
        {
            switch (Value)
            {
                case null:
                    return "?";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case bool b:
                    return b ? "True" : "False";
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return Value.ToString();
            }
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        public override string ToString()
        {
            string op;
            switch (OperatorType)
            {
                case BinaryOperatorType.NotEqual: op = "<>"; break;
                case BinaryOperatorType.Greater: op = ">"; break;
                case BinaryOperatorType.Less: op = "<"; break;
                case BinaryOperatorType.LessOrEqual: op = "<="; break;
                case BinaryOperatorType.GreaterOrEqual: op = ">="; break;
                case BinaryOperatorType.Like: op = "Like"; break;
                default: op = "="; break;
            }
            return ToString(LeftOperand) + " " + op + " " + ToString(RightOperand);
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null))); }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();

        /// <summary>Null for no operands, the operand itself for one, else a group.</summary>
        public static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            List<CriteriaOperator> list = (operands ?? Enumerable.Empty<CriteriaOperator>()).Where(o => !ReferenceEquals(o, null)).ToList();
            return list.Count == 0 ? null : list.Count == 1 ? list[0] : new GroupOperator(type, list);
        }

        public static CriteriaOperator Combine(GroupOperatorType type, params CriteriaOperator[] operands) { return Combine(type, (IEnumerable<CriteriaOperator>)operands); }

        /// <summary>
        /// Every operand gets its own parentheses here, so two equalities print as ([A] = 1) And
        /// ([B] = 2), while the library adds parentheses only where precedence needs them.
        /// </summary>
        public override string ToString() { return string.Join(" " + OperatorType + " ", Operands.Select(o => "(" + ToString(o) + ")")); }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands.AddRange(operands); }
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands) : this(FunctionOperatorType.Custom, new CriteriaOperator[] { new OperandValue(customFunctionName) }.Concat(operands)) { }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();
        /// <summary>
        /// A custom function prints as Custom('Name', ...) here, because its name is kept as the
        /// first operand, whereas the library writes Name(...).
        /// </summary>
        public override string ToString() { return OperatorType + "(" + string.Join(", ", Operands.Select(ToString)) + ")"; }
    }
}
