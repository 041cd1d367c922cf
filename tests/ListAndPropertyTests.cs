/*
 * Tests the list extension methods and the property retriever on nested non-generic lists built by
 * the L helper. The tests cover visiting order, maps that keep the nesting, the two exception
 * messages for mismatched list pairs, and reading a property from one object or from each leaf.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenvoLin.AlvaNex.Reflected;
using MideVio.AlvaNex.Extensions;
using Xunit;

namespace MideVio.Tests
{
    public class ListAndPropertyTests
    {
        /// <summary>
        /// Builds an ArrayList from its arguments so a test can nest mixed objects, such as L(1,
        /// L(2, L(3))).
        /// </summary>
        private static IList L(params object[] items) => new ArrayList(items);

        [Fact]
        public void List_extensions_map_and_visit_leaves_keeping_the_nesting()
        {
            var visited = new List<object>();
            L("a", "b").ForEach((i, x) => visited.Add($"{i}{x}"));
            // ForEachAction visits leaves through the nesting, so 1, 2 and 3 are added in order
            // after the indexed "0a" and "1b" from ForEach.
            L(1, L(2, L(3))).ForEachAction(x => visited.Add(x));
            IList<int> ints = new List<int> { 4, 5 };
            ints.ForEachAction(x => visited.Add(x));

            Assert.Equal(new object[] { "0a", "1b", 1, 2, 3, 4, 5 }, visited);
            Assert.Equal(L(2, L(4, L(6))), L(1, L(2, L(3))).ForEachFunc(x => (int)x * 2));
            // Leaves at the same position are paired, so 1+10 = 11 and 2+20 = 22, giving L(11,
            // L(22)).
            Assert.Equal(L(11, L(22)), L(1, L(2)).ForEachFuncDouble(L(10, L(20)), (a, b) => (int)a + (int)b));
            Assert.True(new[] { 3, 3, 3 }.AllSameValue());
            Assert.False(new[] { 3, 4 }.AllSameValue());
            // An empty array counts as having all the same value.
            Assert.True(new int[0].AllSameValue());
        }

        [Fact]
        public void ForEachFuncDouble_throws_on_unequal_counts_or_depths()
        {
            // Two items against one give the singular message; the next line pairs the inner list
            // L(2) with the plain 2, a depth mismatch, which gives the plural message.
            Assert.Equal("Unequal dimension array", Assert.Throws<Exception>(() => L(1, 2).ForEachFuncDouble(L(1), (a, b) => a)).Message);
            Assert.Equal("Unequal dimension arrays", Assert.Throws<Exception>(() => L(1, L(2)).ForEachFuncDouble(L(1, 2), (a, b) => a)).Message);
        }

        [Fact]
        public void Property_is_read_from_one_object_or_every_leaf_of_a_nested_list()
        {
            Assert.Equal(3, BLPropertyRetriever.GetValueByPropExpression<string, int>(x => x.Length, (object)"abc"));
            // Each string leaf is replaced by its Length and the nesting is kept, so "a", "ab" and
            // "abc" become 1, 2 and 3.
            Assert.Equal(L(1, L(2, 3)), BLPropertyRetriever.GetValueByPropExpression<string, object>(x => x.Length, L("a", L("ab", "abc"))));
        }
    }
}
