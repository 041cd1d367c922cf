/*
 * Converts a Revit XYZ to a DesignScript vector with host unit conversion off, unlike the
 * XYZ-to-point path. The XYZ is kept as OriginalContext, and the flags are fixed as valid.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public class DsVector_XYZ : IDsVectorGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Vector Vector { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidVector { get => true; }


        public DsVector_XYZ(XYZ xyz)
        {
            OriginalContext = xyz;
            Vector = BLGeometryConversion.BL_ToDsVector(xyz);
        }



    }
}
