/*
 * Stands for a missing vector input. Every member is fixed: no context, no vector, IsNull true and
 * IsValidVector false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public class DsVector_Null : IDsVectorGetter
    {
        public object OriginalContext { get => null; }
        public Autodesk.DesignScript.Geometry.Vector Vector { get => null; }
        public bool IsNull { get => true; }
        public bool IsValidVector { get => false; }

        public DsVector_Null()
        {
        }


    }
}
