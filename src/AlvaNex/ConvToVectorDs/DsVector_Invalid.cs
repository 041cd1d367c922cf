/*
 * Marks an input that was present but could not become a vector. The input is kept as
 * OriginalContext, while Vector is null, IsNull is false and IsValidVector is false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public class DsVector_Invalid : IDsVectorGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Vector Vector { get => null; }
        public bool IsNull { get => false; }
        public bool IsValidVector { get => false; }


        public DsVector_Invalid(object context)
        {
            OriginalContext = context;
        }


    }
}
