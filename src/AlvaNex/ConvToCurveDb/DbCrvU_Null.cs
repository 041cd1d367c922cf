/*
 * Stands for a missing curve input. Every member is fixed: no context, no curve, IsNull true and
 * IsValidCurve false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToCurveDb
{
    public class DbCrvU_Null : IDbCurveGetter
    {
        public object OriginalContext { get => null; }
        public Autodesk.Revit.DB.Curve DbCurve { get => null; }
        public bool IsNull { get => true; }
        public bool IsValidCurve { get => false; }


        public DbCrvU_Null()
        {
        }


    }
}
