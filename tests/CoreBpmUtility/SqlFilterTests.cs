/*
 * Tests ANDFilter, which joins a FilterExpressionList with AND into text that holds only @p
 * placeholders, with the values kept in its Parameters dictionary.
 */
using System.Collections.Specialized;
using CoreBpmUtility.SqlFilter;
using Xunit;

namespace Enterprise.Tests.CoreBpmUtility
{
    public class SqlFilterTests
    {
        [Fact]
        public void PlaceholdersAreNumberedAcrossTheWholeList()
        {
            FilterExpressionList list = new FilterExpressionList();
            list.Add(new Filter("NAME", SqlOperators.Equal, "abc"));
            // An INFilter with two values uses two placeholders, @p1 and @p2, so the next filter
            // starts at @p3.
            list.Add(new INFilter("TYPE", new StringCollection { "1", "0" }));
            list.Add(new Filter("BIRTH", SqlOperators.GreaterThanOrEqual, "2024-01-01"));
            list.Add(new Filter("BIRTH", SqlOperators.LessThanOrEqual, "2024-12-31"));

            ANDFilter filter = new ANDFilter(list);

            Assert.Equal("NAME = @p0 AND TYPE IN (@p1, @p2) AND BIRTH >= @p3 AND BIRTH <= @p4", filter.FilterString);
            Assert.Equal(5, filter.Parameters.Count);
            // The second IN value, "0", sits at @p2, which shows that the numbering is shared
            // across the whole list.
            Assert.Equal("0", filter.Parameters["@p2"]);
            Assert.Equal("2024-12-31", filter.Parameters["@p4"]);
        }

        [Fact]
        public void ValuesNeverReachTheText()
        {
            FilterExpressionList list = new FilterExpressionList();
            // A value that contains quotes stays out of the text entirely and is only stored as a
            // parameter.
            list.Add(new Filter("NAME", SqlOperators.Equal, "x' OR '1'='1"));
            ANDFilter filter = new ANDFilter(list);
            Assert.Equal("NAME = @p0", filter.FilterString);
            Assert.Equal("x' OR '1'='1", filter.Parameters["@p0"]);

            // An empty list gives an empty string and no parameters.
            ANDFilter empty = new ANDFilter(new FilterExpressionList());
            Assert.Equal("", empty.FilterString);
            Assert.Empty(empty.Parameters);
        }
    }
}
