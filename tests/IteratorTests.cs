/*
 * Checks two iterator styles over nested lists: the static Iterators.ForEach* methods, which take
 * one to four arguments and a function or action, and the fluent Maybe builders, chained through
 * AlterArgument*, ApplyActionsOnArgument, DefineAction or CallOnItem before Iterate runs. Both are
 * expected to keep the input nesting, zip equal-length lists, repeat a bare value against each
 * item, and cross unequal lists with the first argument outermost. The theory runs both styles on
 * the same inputs and ties the order of action calls to the leaf order of the returned nesting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FenvoLin.AlvaNex.Iterator;
using Xunit;

namespace MideVio.Tests
{
    public class IteratorTests
    {
        /// <summary>
        /// xUnit's Assert.Equal compares ArrayLists item by item, nested lists included, so
        /// expected nestings can be written with L.
        /// </summary>
        private static IList L(params object[] items) => new ArrayList(items);

        /// <summary>
        /// Flattens a nesting depth-first, in order, for comparison with the order of action calls.
        /// </summary>
        private static IEnumerable<object> Leaves(object x) => x is IList list ? list.Cast<object>().SelectMany(Leaves) : new[] { x };

        // Three lists of unequal length, with the fourth argument a bare value or, in the last
        // case, a fourth list that is walked first.
        public static IEnumerable<object[]> UnequalThreeLists => new[]
        {
            new object[] { L(1, 2), L(3), L(4, 5), 6, L(L(L("1346", "1356")), L(L("2346", "2356"))) },
            new object[] { L(1, 2), L(3), 4, L(5, 6), L(L(L("1345", "1346")), L(L("2345", "2346"))) },
            new object[] { L(1), L(2, 3), L(4), L(5, 6), L(L(L(L("1245", "1246")), L(L("1345", "1346")))) },
        };

        [Fact]
        public void Static_iterators_keep_the_nesting_and_zip_lists_of_equal_length()
        {
            // The nesting is kept: the inner list (2, 3) comes back as an inner list (4, 6).
            Assert.Equal(L(2, L(4, 6)), Iterators.ForEachOneList<int>(L(1, L(2, 3)), x => x * 2));
            Assert.Equal(L(11, 22), Iterators.ForEachTwoList<int, int>(L(1, 2), L(10, 20), (a, b) => a + b));
            // The bare 100 is repeated for each zipped pair, giving 1+10+100 and 2+20+100.
            Assert.Equal(L(111, 122), Iterators.ForEachThreeList<int, int, int>(L(1, 2), L(10, 20), 100, (a, b, c) => a + b + c));
            Assert.Equal(L(1111, 1222), Iterators.ForEachForList<int, int, int, int>(L(1, 2), L(10, 20), L(100, 200), 1000, (a, b, c, d) => a + b + c + d));
        }

        [Fact]
        public void Static_iterators_without_results_call_the_action_on_every_leaf_combination()
        {
            var calls = new List<string>();
            Iterators.ForEachOneList<int>(L(1, L(2)), x => calls.Add($"{x}"));
            Iterators.ForEachTwoList<int, string>(3, L("a", "b"), (a, b) => calls.Add($"{a}{b}"));
            Iterators.ForEachThreeList<int, int, int>(L(4), L(5), L(6), (a, b, c) => calls.Add($"{a}{b}{c}"));
            Iterators.ForEachForList<int, int, int, int>(L(1, 2), L(3, 4, 5), 6, 7, (a, b, c, d) => calls.Add($"{a}{b}{c}{d}"));

            // The calls come in this order: the leaves of the nested list, then the bare 3 with
            // each letter, then three one-item lists zipped into 456. Last, lists of length 2 and
            // 3 are crossed, first argument outermost, with 6 and 7 repeated.
            Assert.Equal(new[] { "1", "2", "3a", "3b", "456", "1367", "1467", "1567", "2367", "2467", "2567" }, calls);
        }

        [Fact]
        public void Lists_of_unequal_length_are_crossed_and_a_leaf_of_the_wrong_type_throws()
        {
            // The lengths 2 and 3 differ, so each item of the first list gets its own list over
            // the second: (1+10, 1+20, 1+30), then (2+10, …).
            Assert.Equal(L(L(11, 21, 31), L(12, 22, 32)), Iterators.ForEachTwoList<int, int>(L(1, 2), L(10, 20, 30), (a, b) => a + b));
            // Lengths 1, 2 and 1 count as unequal, so a one-item list is crossed and not treated
            // as a bare value, giving three levels of nesting.
            Assert.Equal(L(L(L(111), L(121))), Iterators.ForEachThreeList<int, int, int>(L(1), L(10, 20), L(100), (a, b, c) => a + b + c));
            // The one-argument form names only the type. The three-argument form also names the
            // zero-based argument, here 1 for "x".
            Assert.Equal("Component is not System.Int32", Assert.Throws<Exception>(() => Iterators.ForEachOneList<int>(L(1, "x"), x => x)).Message);
            Assert.Equal("Item at argument 1 is not System.Int32", Assert.Throws<Exception>(() => Iterators.ForEachThreeList<int, int, int>(1, "x", 2, (a, b, c) => a)).Message);
        }

        [Fact]
        public void Fluent_iterators_alter_arguments_then_call_on_each_item()
        {
            // The alteration runs before the call on each leaf, inside the same nesting: 1 → 2 → 3
            // and 2 → 4 → 5.
            Assert.Equal(L(3, L(5)), Maybe.MaybeOneList<int, int>(L(1, L(2))).AlterArgument(x => x * 2).CallOnItem(x => x + 1).Iterate());
            Assert.Equal(L(11, 22), Maybe.MaybeTwoList<int, int, int>(L(1, 2), L(10, 20)).CallOnItem((a, b) => a + b).Iterate());
            // Argument indexes start at 0. AlterArgument1 doubles the bare 10 to 20, and
            // AlterArgument0 turns each int into a double, which CallOnItem casts back, giving
            // 1+20 and 2+20. Were index 1 the first argument, the results would be 12 and 14.
            Assert.Equal(L(21, 22), Maybe.MaybeTwoList<int, int, int>(L(1, 2), 10).AlterArgument1(x => x * 2).AlterArgument0(x => x * 1.0).CallOnItem((a, b) => (int)a + b).Iterate());
            Assert.Equal(L(111, 122), Maybe.MaybeThreeList<int, int, int, int>(L(1, 2), L(10, 20), 100).CallOnItem((a, b, c) => a + b + c).Iterate());
            // With four bare values the result is a single string, not a list.
            Assert.Equal("1/10/100/1000", Maybe.MaybeForList<int, int, int, int, string>(1, 10, 100, 1000).AlterArgument3(x => x.ToString()).CallOnItem((a, b, c, d) => $"{a}/{b}/{c}/{d}").Iterate());
        }

        [Fact]
        public void Fluent_iterators_without_results_run_the_action_on_each_item()
        {
            var calls = new List<string>();
            var context = L(1, L(2));
            // The no-return form gives back the very input it was given.
            Assert.Same(context, Maybe.MaybeOneListNoReturn<int>(context).DefineAction(x => calls.Add($"{x}")).Iterate());
            // ApplyActionsOnArgument maps 3 to "s3" before the action sees it.
            Maybe.MaybeOneListNoReturn<int>(L(3)).ApplyActionsOnArgument(x => $"s{x}").DefineAction(x => calls.Add(x)).Iterate();
            // The bare 4 becomes 40 and is paired with 5 and 6, giving 405 and 406.
            Maybe.MaybeTwoListNoReturn<int, int>(4, L(5, 6)).AlterArgument0(x => x * 10).CallOnItem((a, b) => calls.Add($"{a}{b}")).Iterate();
            Maybe.MaybeThreeListNoReturn<int, int, int>(L(7), L(8), 9).AlterArgument2(x => x - 9).CallOnItem((a, b, c) => calls.Add($"{a}{b}{c}")).Iterate();
            // The four lists of length 2 are zipped, and the second argument is negated, giving
            // 1-357 and 2-468.
            Maybe.MaybeForListNoReturn<int, int, int, int>(L(1, 2), L(3, 4), L(5, 6), L(7, 8)).AlterArgument1(x => -x).CallOnItem((a, b, c, d) => calls.Add($"{a}{b}{c}{d}")).Iterate();

            Assert.Equal(new[] { "1", "2", "s3", "405", "406", "780", "1-357", "2-468" }, calls);
        }
    
        /// <summary>
        /// Both forms must give the same nesting, and their actions must run in that nesting's leaf
        /// order.
        /// </summary>
        [Theory]
        [MemberData(nameof(UnequalThreeLists))]
        public void Four_argument_iterators_cross_three_lists_of_unequal_length(object a, object b, object c, object d, IList expected)
        {
            var staticCalls = new List<string>();
            var fluentCalls = new List<string>();
            Iterators.ForEachForList<int, int, int, int>(a, b, c, d, (w, x, y, z) => staticCalls.Add($"{w}{x}{y}{z}"));
            Maybe.MaybeForListNoReturn<int, int, int, int>(a, b, c, d).CallOnItem((w, x, y, z) => fluentCalls.Add($"{w}{x}{y}{z}")).Iterate();

            Assert.Equal(expected, Iterators.ForEachForList<int, int, int, int>(a, b, c, d, (w, x, y, z) => $"{w}{x}{y}{z}"));
            Assert.Equal(expected, Maybe.MaybeForList<int, int, int, int, string>(a, b, c, d).CallOnItem((w, x, y, z) => $"{w}{x}{y}{z}").Iterate());
            Assert.Equal(Leaves(expected), staticCalls);
            Assert.Equal(Leaves(expected), fluentCalls);
        }
    }
}
