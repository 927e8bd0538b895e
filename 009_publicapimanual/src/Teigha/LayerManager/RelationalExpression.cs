/*
 * Holds one variable-and-constant pair as two read-only strings that are set only by the internal
 * constructor.
 */
namespace Teigha.LayerManager
{
    using Teigha.Runtime;
    using Teigha.Core;

    using OdString = Teigha.Core.OdString;

    [Wrapper("AcLyRelExpr")]
    public sealed class RelationalExpression
    {
        string m_constant;
        string m_variable;

        /// <summary>
        /// The first argument is the variable and the second the constant, and neither is checked
        /// for null.
        /// </summary>
        internal RelationalExpression(string var, string con)
        {
            m_variable = var;
            m_constant = con;
        }

        public string Constant
        {
            get
            {
                return m_constant;
            }
        }

        public string Variable
        {
            get
            {
                return m_variable;
            }
        }
    }
}
