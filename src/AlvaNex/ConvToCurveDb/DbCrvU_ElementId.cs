/*
 * Looks an element id up in the given Revit document and takes a curve from it. A CurveElement
 * yields its GeometryCurve, and an object that is itself a Curve is used directly. When the lookup
 * returns null, or the element is neither kind, IsValidCurve becomes false and DbCurve stays null;
 * IsNull stays false throughout.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToCurveDb
{
    public class DbCrvU_ElementId : IDbCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.Revit.DB.Curve DbCurve { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidCurve { get; private set; }


        public DbCrvU_ElementId(ElementId elementId, Document document)
        {
            OriginalContext = elementId;
            IsNull = false;
            // Both flags start as success, and only the failure branches below clear IsValidCurve.
            IsValidCurve = true;

            object element = document.GetElement(elementId);
            if (element != null)
            {
                //case curve element
                if (element is CurveElement)
                    DbCurve = ((CurveElement)element).GeometryCurve;
                //case of curve
                else
                if (element is Curve)
                    DbCurve = (Curve)element;
                else
                {
                    IsValidCurve = false;
                }

            }
            else
            {
                IsValidCurve = false;
            }
        }



    }
}
