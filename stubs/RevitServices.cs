// Stand-in for the shared transaction manager of Dynamo for Revit (RevitServices.Transactions), which no
// registry serves. It keeps one Transaction open until the task is done.
using Autodesk.Revit.DB;

namespace RevitServices.Transactions
{
    public class TransactionManager
    {
        private Transaction transaction;

        private TransactionManager() { }

        public static TransactionManager Instance { get; } = new TransactionManager();

        public void EnsureInTransaction(Document document)
        {
            if (transaction != null) return;
            transaction = new Transaction(document, nameof(TransactionManager));
            transaction.Start();
        }

        public void TransactionTaskDone()
        {
            transaction?.Commit();
            transaction = null;
        }
    }
}
