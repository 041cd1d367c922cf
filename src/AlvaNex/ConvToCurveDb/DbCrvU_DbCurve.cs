/*
 * Wraps a Revit curve that is already in database form. The same object serves as both
 * OriginalContext and DbCurve, with IsNull fixed false and IsValidCurve fixed true.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToCurveDb
{
    public class DbCrvU_DbCurve : IDbCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.Revit.DB.Curve DbCurve { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidCurve { get => true; }


        public DbCrvU_DbCurve(Autodesk.Revit.DB.Curve dbCurve)
        {
            OriginalContext = dbCurve;
            DbCurve = dbCurve;
        }


    }
}
