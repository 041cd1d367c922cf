using System.Collections;
using MideVio.AlvaNex.Common;
using Xunit;

namespace MideVio.Tests
{
    public class TypeCheckTests
    {
        [Fact]
        public void Keep_TypeOf_keeps_valid_items_of_a_nested_list_and_replaces_the_others_by_false()
        {
            var kept = (IList)Keep.TypeOf((object)new ArrayList { 1, "a", new ArrayList { 2.5, 3 } }, x => x is int);

            Assert.Equal(new object[] { 1, false }, new[] { kept[0], kept[1] });
            Assert.Equal(new object[] { false, 3 }, (IList)kept[2]);
            Assert.Equal("a", Keep.TypeOf("a", x => x is string));
            Assert.Equal(false, Keep.TypeOf(2.5, x => x is int));
        }
    }
}
