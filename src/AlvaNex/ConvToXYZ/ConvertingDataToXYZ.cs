/*
 * Wraps inputs meant as a Revit XYZ (a DesignScript Point or Vector, an XYZ, null, or anything
 * else) in IDbXYZGetter objects for ConvertingDataFactory.TryGetOrSetDbXYZ. Point and Vector
 * inputs are converted once, in the constructor, by BLGeometryConversion.BL_ToRevitXYZ. The XYZ
 * wrapper passes its value through unchanged.
 */
using Autodesk.Revit.DB;
using MideVio.BLGeometry;


namespace MideVio.AlvaNex.ConvToXYZ
{
    public class DbXYZ_DsVector : IDbXYZGetter
    {
        public object OriginalContext { get; private set; }
        public XYZ XYZ { get; private set; }
        /// <summary>
        /// The flags are constants, so a Vector input is always reported as present and valid,
        /// whatever BL_ToRevitXYZ returns.
        /// </summary>
        public bool IsNull { get {return false; } }
        public bool IsValidXYZ { get { return true; } }
        public DbXYZ_DsVector(Autodesk.DesignScript.Geometry.Vector dsVector)
        {
            this.OriginalContext = dsVector;
            this.XYZ = BLGeometryConversion.BL_ToRevitXYZ(dsVector);
        }
    }

    public class DbXYZ_Null : IDbXYZGetter
    {
        public object OriginalContext { get { return null; } }
        public XYZ XYZ { get { return null; } }
        public bool IsNull { get { return true; } }
        public bool IsValidXYZ { get { return false; } }

        public DbXYZ_Null()
        {

        }
    }

    public class DbXYZ_DsPoint : IDbXYZGetter
    {
        public object OriginalContext { get; private set; }
        public XYZ XYZ { get; private set; }
        public bool IsNull { get { return false; } }
        public bool IsValidXYZ { get { return true; } }
        public DbXYZ_DsPoint(Autodesk.DesignScript.Geometry.Point dsPoint)
        {
            this.OriginalContext = dsPoint;
            this.XYZ = BLGeometryConversion.BL_ToRevitXYZ(dsPoint);
        }
    }

    /// <summary>
    /// Stands for an input of an unsupported type: it keeps the input as OriginalContext but
    /// reports IsNull false and IsValidXYZ false, and the factory turns that into an exception.
    /// </summary>
    public class DbXYZ_Invalid : IDbXYZGetter
    {
        public object OriginalContext { get; private set; }
        public XYZ XYZ { get { return null; } }
        public bool IsNull { get { return false; } }
        public bool IsValidXYZ { get { return false; } }
        public DbXYZ_Invalid(object context)
        {
            this.OriginalContext = context;
        }
    }

    public class DbXYZ_XYZ : IDbXYZGetter
    {
        public object OriginalContext { get; private set; }
        public XYZ XYZ { get; private set; }
        public bool IsNull { get { return false; } }
        public bool IsValidXYZ { get { return true; } }
        public DbXYZ_XYZ(XYZ xyz)
        {
            this.OriginalContext = xyz;
            this.XYZ = xyz;
        }
    }

}
