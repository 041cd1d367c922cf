/*
 * Tests Transact.Using and Transact.UsingTransaction against a directly constructed Document. Each
 * test reads IsModifiable inside the action and again after the call returns, including when the
 * action throws.
 */
using System;
using Autodesk.Revit.DB;
using Xunit;

namespace MideVio.Tests
{
    public class TransactTests
    {
        private readonly Document document = new Document();

        [Fact]
        public void Actions_run_with_the_document_modifiable_in_a_transaction_that_then_ends()
        {
            bool inUsing = false, inUsingTransaction = false;

            // The flag is captured inside the action, and afterUsing then shows the document is no
            // longer modifiable once Using has returned.
            Transact.Using(document, () => inUsing = document.IsModifiable);
            var afterUsing = document.IsModifiable;
            Transact.UsingTransaction(document, () => inUsingTransaction = document.IsModifiable);

            Assert.True(inUsing);
            Assert.False(afterUsing);
            Assert.True(inUsingTransaction);
            Assert.False(document.IsModifiable);
        }

        [Fact]
        public void An_action_that_throws_inside_UsingTransaction_leaves_the_document_unmodifiable()
        {
            // The action's exception reaches the caller with its type unchanged, and the document
            // must still end up unmodifiable.
            Assert.Throws<InvalidOperationException>(() => Transact.UsingTransaction(document, () => throw new InvalidOperationException()));
            Assert.False(document.IsModifiable);
        }
    }
}
