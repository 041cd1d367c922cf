/*
 * Stands for a missing curve input on the DesignScript side. Every member is fixed: no context, no
 * curve, IsNull true and IsValidCurve false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToCurveDs
{
    public class DsCrvU_Null : IDsCurveGetter
    {
        public object OriginalContext { get => null; }
        public Autodesk.DesignScript.Geometry.Curve DsCurve { get => null; }
        public bool IsNull { get => true; }
        public bool IsValidCurve { get => false; }


        public DsCrvU_Null()
        {
        }


    }
}
