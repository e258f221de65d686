using System;
using System.Collections.Generic;
using System.Numerics;
using AFramework;

namespace B83.ExpressionParser
{
    /// <summary>
    /// IValue base interface. you can implment your own valueholder for use in the expression parser.
    /// </summary>
    public interface IValue
    {
        /// <summary>
        /// Double-valued holder. The same names exist in B83.ExpressionParserBigInteger, so
        /// importing both namespaces makes IValue and the delegates ambiguous.
        /// </summary>
        double Value { get; }
    }
    /// <summary>
    /// Delegate for runtime functions
    /// </summary>
    /// <param name="aParams">List of parameters</param>
    /// <returns>Result of execution</returns>
    public delegate double ExpressionDelegate(params double[] aParams);
    /// <summary>
    /// Delegate for runtime functions with multi result
    /// </summary>
    /// <param name="aParams">List of parameters</param>
    /// <returns>Result array of execution</returns>
    public delegate double[] MultiResultDelegate(params double[] aParams);
}
namespace B83.ExpressionParserBigInteger
{
    /// <summary>
    /// IValue base interface. you can implment your own valueholder for use in the expression parser.
    /// </summary>
    public interface IValue
    {
        /// <summary>
        /// Integer-typed mirror of the double version; delegates here take and return BigInteger,
        /// so values never pass through double.
        /// </summary>
        BigInteger Value { get; }
    }
    /// <summary>
    /// Delegate for runtime functions
    /// </summary>
    /// <param name="aParams">List of parameters</param>
    /// <returns>Result of execution</returns>
    public delegate BigInteger ExpressionDelegate(params BigInteger[] aParams);
    /// <summary>
    /// Delegate for runtime functions with multi result
    /// </summary>
    /// <param name="aParams">List of parameters</param>
    /// <returns>Result array of execution</returns>
    public delegate BigInteger[] MultiResultDelegate(params BigInteger[] aParams);
}
