/*
 * Runs an action inside a Revit transaction: Using relies on the RevitServices TransactionManager
 * to ensure one is open, while UsingTransaction starts and commits its own Transaction named after
 * the method.
 */
using System;
using RevitServices.Transactions;

namespace MideVio
{
    public static class Transact
    {
        public static void Using(Autodesk.Revit.DB.Document document, Action doInTransaction)
        {
            TransactionManager.Instance.EnsureInTransaction(document);
            doInTransaction();
            TransactionManager.Instance.TransactionTaskDone();
        }

        public static void UsingTransaction(Autodesk.Revit.DB.Document document, Action doInTransaction)
        {
            using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(document, nameof(UsingTransaction)))
            {
                trans.Start();
                // If the action throws, Commit is skipped and the using block disposes the
                // uncommitted transaction.
                doInTransaction();
                trans.Commit();
            }
        }
    }
}
