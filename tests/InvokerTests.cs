/*
 * Checks how Invoker matches arguments before calling a function. Single values give one result;
 * equal-length lists are zipped with a single value repeated; unequal-length lists are crossed,
 * one result list per item of the first. The choice is made again in each nested branch.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MideVio.AlvaNex.Iterator;
using MideVio.AlvaNex.Iterator.Arguments;
using Xunit;

namespace MideVio.Tests
{
    public class InvokerTests
    {
        /// <summary>
        /// Unboxes each argument as an int and sums them; an argument holding anything but a boxed
        /// int would throw here.
        /// </summary>
        private static object Add(FnArguments fnArguments) =>
            fnArguments.Arguments.Sum(x => (int)x.GetMaybeValue().GetValue());

        [Fact]
        public void Single_values_give_the_single_result()
        {
            Assert.Equal(5, Invoker.Create().AddArgument(2).AddArgument(3).ExecuteWithReturn(Add));
        }

        [Fact]
        public void Lists_of_equal_length_are_zipped_and_a_single_value_is_repeated()
        {
            // The 10 is repeated against each list item, giving 1+10, 2+10 and 3+10.
            var result = Invoker.Create().AddArgument(new List<int> { 1, 2, 3 }).AddArgument(10).ExecuteWithReturn(Add);
            Assert.Equal(new object[] { 11, 12, 13 }, (IList)result);
        }

        [Fact]
        public void Lists_of_unequal_length_are_crossed()
        {
            var result = (IList)Invoker.Create().AddArgument(new List<int> { 1, 2 }).AddArgument(new List<int> { 10, 20, 30 }).ExecuteWithReturn(Add);
            Assert.Equal(2, result.Count);
            // Crossing gives one inner list per item of the first argument, each running over all
            // items of the second: result[i][j] = first[i] + second[j].
            Assert.Equal(new object[] { 11, 21, 31 }, (IList)result[0]);
            Assert.Equal(new object[] { 12, 22, 32 }, (IList)result[1]);
        }
    
        [Fact]
        public void Lists_crossed_in_one_branch_leave_a_later_branch_of_equal_lengths_zipped()
        {
            var result = (IList)Invoker.Create()
                .AddArgument(new ArrayList { new ArrayList { 1, 2 }, new ArrayList { 3, 4 } })
                .AddArgument(new ArrayList { new ArrayList { 10, 20, 30 }, new ArrayList { 40, 50 } })
                .ExecuteWithReturn(Add);

            // In the first branch the lengths are 2 and 3, so the lists are crossed. In the
            // second, [3,4] and [40,50] both have length 2, so they are zipped into 43 and 54.
            Assert.Equal(new object[] { new object[] { 11, 21, 31 }, new object[] { 12, 22, 32 } }, (IList)result[0]);
            Assert.Equal(new object[] { 43, 54 }, (IList)result[1]);
        }
    }
}
