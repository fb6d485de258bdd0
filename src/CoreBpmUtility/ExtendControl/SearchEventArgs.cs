using System;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// Carries query text to search handlers. It is fixed at construction.
    /// </summary>
    public class SearchEventArgs : EventArgs
    {
        string m_outSql;
        public SearchEventArgs(string outSQL)
        {
            m_outSql = outSQL;
        }
        public string OutSQL
        {
            get { return m_outSql; }
        }
    }
}
