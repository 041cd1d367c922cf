/*
 * Tests the Is predicates, MaybeOptions callback chains, EnumDescriptive name lookups and
 * Keep.TypeOf filtering of nested lists. The private Colour enum includes a duplicate value so
 * that alias lookups can be checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MideVio.AlvaNex.Common;
using Xunit;

namespace MideVio.Tests
{
    public class TypeCheckTests
    {
        /// <summary>
        /// Scarlet is an alias sharing Red's value 1, and no member has the value 3.
        /// </summary>
        private enum Colour { Red = 1, Green = 2, Scarlet = Red }

        [Fact]
        public void Is_checks_integers_numbers_enum_members_and_a_predicate()
        {
            Assert.True(Is.IsOfType<string>(x => x.Length == 2, "ab"));
            Assert.True(Is.IsInteger(5L) && Is.IsInteger((short)5) && Is.IsInteger(5));
            // IsInteger accepts long, short and int but rejects byte, unsigned int and double.
            Assert.False(Is.IsInteger((byte)5) || Is.IsInteger(5u) || Is.IsInteger(5.0));
            Assert.True(Is.IsNumber(5.5) && Is.IsNumber(5f) && Is.IsNumber(5ul));
            // Decimal does not count as a number here, while double, float and ulong do.
            Assert.False(Is.IsNumber("5") || Is.IsNumber(5m));
            Assert.True(Is.IsEnumType(typeof(Colour), 2));
            Assert.False(Is.IsEnumType(typeof(Colour), 3));
            // A member name given as a string is rejected; only the numeric value is matched.
            Assert.False(Is.IsEnumType(typeof(Colour), "Red"));
        }

        [Fact]
        public void MaybeOptions_runs_the_then_or_the_else_callbacks_with_its_value()
        {
            var calls = new List<string>();
            new MaybeOptions("v", true).Then(() => calls.Add("then")).ThenWith<string>(x => calls.Add("then " + x)).Else(() => calls.Add("else")).ElseWith<string>(x => calls.Add("else " + x));
            // The one-argument constructor carries no value, so ElseWith receives null and the
            // callback records "null".
            new MaybeOptions(false).Then(() => calls.Add("then")).Else(() => calls.Add("else")).ElseWith<string>(x => calls.Add("else " + (x ?? "null")));

            // The true chain runs only its Then callbacks and the false chain runs only its Else
            // callbacks.
            Assert.Equal(new[] { "then", "then v", "else", "else null" }, calls);
        }

        [Fact]
        public void EnumDescriptive_gives_the_number_of_a_name_an_alias_or_an_enum_value_and_throws_on_an_unknown_name()
        {
            var colours = EnumDescriptive.Create(typeof(Colour));

            Assert.Equal(2, colours.GetValue("Green"));
            Assert.Equal(1, colours.GetValue("Red"));
            // The alias Scarlet resolves to Red's number 1.
            Assert.Equal(1, colours.GetValue("Scarlet"));
            Assert.Equal(1, colours.GetValue(Colour.Red));
            // An unknown name throws a plain Exception instead of returning a default.
            Assert.Equal("Invalid enum value", Assert.Throws<Exception>(() => colours.GetValue("Blue")).Message);
        }

        [Fact]
        public void Keep_TypeOf_keeps_valid_items_of_a_nested_list_and_replaces_the_others_by_false()
        {
            // Non-int leaves become false and the nesting is kept, so {1, "a", {2.5, 3}} becomes
            // {1, false, {false, 3}}.
            var kept = (IList)Keep.TypeOf((object)new ArrayList { 1, "a", new ArrayList { 2.5, 3 } }, x => x is int);

            Assert.Equal(new object[] { 1, false }, new[] { kept[0], kept[1] });
            Assert.Equal(new object[] { false, 3 }, (IList)kept[2]);
            Assert.Equal("a", Keep.TypeOf("a", x => x is string));
            // A single non-list value that fails the check is itself replaced by false.
            Assert.Equal(false, Keep.TypeOf(2.5, x => x is int));
        }
    }
}
