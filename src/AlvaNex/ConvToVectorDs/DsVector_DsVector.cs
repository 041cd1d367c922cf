/*
 * Passes an existing DesignScript vector through unchanged. The same object serves as both
 * OriginalContext and Vector, with IsNull fixed false and IsValidVector fixed true.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public class DsVector_DsVector : IDsVectorGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Vector Vector { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidVector { get => true; }


        public DsVector_DsVector(Autodesk.DesignScript.Geometry.Vector dsVector)
        {
            OriginalContext = dsVector;
            Vector = dsVector;
        }



    }
}
