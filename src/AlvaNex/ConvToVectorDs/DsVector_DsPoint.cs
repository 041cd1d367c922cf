/*
 * Turns a DesignScript point into a new vector with the same X, Y and Z, so the point is read as
 * an offset from the origin. The point is kept as OriginalContext, and the flags are fixed as not
 * null and valid.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public class DsVector_DsPoint : IDsVectorGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Vector Vector { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidVector { get => true; }


        public DsVector_DsPoint(Autodesk.DesignScript.Geometry.Point dsPoint)
        {
            OriginalContext = dsPoint;
            Vector = Autodesk.DesignScript.Geometry.Vector.ByCoordinates(dsPoint.X, dsPoint.Y, dsPoint.Z);

        }



    }
}
