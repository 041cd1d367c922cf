/*
 * Turns a DesignScript vector into a new point at the same X, Y and Z, so the vector is read as a
 * position from the origin. The vector is kept as OriginalContext, and the flags are fixed as not
 * null and valid.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public class DsPoint_DsVector : IDsPointGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Point Point { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidPoint { get => true; }


        public DsPoint_DsVector(Autodesk.DesignScript.Geometry.Vector dsVector)
        {
            OriginalContext = dsVector;
            Point = Autodesk.DesignScript.Geometry.Point.ByCoordinates(dsVector.X, dsVector.Y, dsVector.Z);

        }



    }
}
