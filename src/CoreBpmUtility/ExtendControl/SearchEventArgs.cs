/*
 * Carries a SQL string, and optionally a dictionary of placeholder values, to search event
 * handlers. Both are read-only after construction. The one-argument constructor leaves Parameters
 * null, so handlers must check for null before reading it.
 */
using System;
using System.Collections.Generic;

namespace CoreBpmUtility.ExtendControl
{
    public class SearchEventArgs : EventArgs
    {
        string m_outSql;
        IDictionary<string, string> m_parameters;
        public SearchEventArgs(string outSQL)
        {
            m_outSql = outSQL;
        }
        /// <summary>
        /// The values of the placeholders in outSQL, by placeholder name.
        /// </summary>
        public SearchEventArgs(string outSQL, IDictionary<string, string> parameters)
            : this(outSQL)
        {
            m_parameters = parameters;
        }
        public string OutSQL
        {
            get { return m_outSql; }
        }
        public IDictionary<string, string> Parameters
        {
            get { return m_parameters; }
        }
    }
}
