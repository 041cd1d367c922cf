/*
 * Turns loosely typed inputs into Revit or DesignScript curves, points, vectors, element ids and
 * elements. Each TryGet method tests the input type in a fixed order and builds the matching
 * getter wrapper from the ConvTo namespaces. It then checks the wrapper's IsNull and validity
 * flags and throws instead of returning a null or invalid wrapper. The list methods call the
 * single-item methods for each item, so one bad item aborts the whole list. The class also
 * converts millimetre values to and from Revit internal units.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.AlvaNex.ConvToCurveDb;
using MideVio.AlvaNex.ConvToCurveDs;
using MideVio.AlvaNex.ConvToElement;
using MideVio.AlvaNex.ConvToElementId;
using MideVio.AlvaNex.ConvToPointDs;
using MideVio.AlvaNex.ConvToVectorDs;
using MideVio.AlvaNex.ConvToXYZ;
using Curve = Autodesk.DesignScript.Geometry.Curve;
using Point = Autodesk.DesignScript.Geometry.Point;
using Vector = Autodesk.DesignScript.Geometry.Vector;


namespace MideVio.AlvaNex
{
    public abstract class ConvertingDataFactory
    {
        #region Data to Curve
        /// <summary>
        /// Accepts null, a DesignScript curve, a Revit curve, an ElementId, or a boxed Int32 taken
        /// as an element id; any other type throws ArgumentException before a wrapper is built.
        /// </summary>
        public static IDsCurveGetter TryGetOrSetDsCurve(object value, Document document)
        {
            IDsCurveGetter dsCurveGetter = null;
            if (value == null)
            {
                dsCurveGetter=new DsCrvU_Null();
            }else if (value is Curve)
            {
                dsCurveGetter= new DsCrvU_DsCurve((Curve)value);
            }
            else if (value is Autodesk.Revit.DB.Curve)
            {
                dsCurveGetter = new DsCrvU_DbCurve((Autodesk.Revit.DB.Curve)value);
            }
            else if (value is ElementId)
            {
                dsCurveGetter = new DsCrvU_ElementId((ElementId)value, document);
            }
            else if (value is Int32)
            {
                // A boxed int such as 1234 becomes ElementId 1234 and is resolved like an
                // ElementId; other integral types such as long do not match and fall through to
                // the exception.
                dsCurveGetter = new DsCrvU_ElementId(new ElementId(Convert.ToInt32(value)), document);
            }
            else throw new ArgumentException("Passed value is not a curve or an element id");

            // A null input reaches this check through DsCrvU_Null, so it throws here instead of
            // being returned.
            if (dsCurveGetter.IsNull) throw new ArgumentException("Passed value is null");
            if (!dsCurveGetter.IsValidCurve) throw new Exception("Element is not a curve");
            return dsCurveGetter;
        }
        public static IList<Curve> TryGetOrSetDsCurves(IEnumerable items, Document doc)
        {
            IList<Curve> ret = new List<Curve>();
            // items must implement IList, because this cast throws InvalidCastException for a
            // plain IEnumerable such as a LINQ query.
            foreach (var item in ((IList)items))
            {
                IDsCurveGetter curveGetter = TryGetOrSetDsCurve(item, doc);

                if (curveGetter.IsNull) throw new Exception("Curve Argument or Element Id cannot be null");
                if (!curveGetter.IsValidCurve)throw new Exception("Argument is not a proper curve element");
                ret.Add(curveGetter.DsCurve);
            }
            return ret;
        }
        public static IList<Curve> ConvertToDsCurves(IList<Autodesk.Revit.DB.Curve> items)
        {
            IList<Curve> ret = new List<Curve>();
            foreach (Autodesk.Revit.DB.Curve item in items)
            {
                // No getter or Document is involved: each Revit curve goes straight to
                // BL_ToProtoType with true as its second argument, and an empty list gives an
                // empty result.
                ret.Add(BLGeometry.BLGeometryConversion.BL_ToProtoType(item,true));
            }
            return ret;
        }
        /// <summary>
        /// For an IList&lt;ElementId&gt; argument the compiler picks this overload over the
        /// IEnumerable one, so no IList cast is needed.
        /// </summary>
        public static IList<Curve> TryGetOrSetDsCurves(IList<ElementId> items, Document doc)
        {
            IList<Curve> ret = new List<Curve>();
            foreach (var item in items)
            {
                IDsCurveGetter curveGetter = TryGetOrSetDsCurve(item, doc);

                if (curveGetter.IsNull) throw new Exception("Curve Argument or Element Id cannot be null");
                if (!curveGetter.IsValidCurve) throw new Exception("Argument is not a proper curve element");
                ret.Add(curveGetter.DsCurve);
            }
            return ret;
        }
        public static IList<Curve> TryGetOrSetDsCurves(CurveLoop curveLoop, Document doc)
        {
            IList<Curve> ret = new List<Curve>();
            // A CurveLoop is enumerated as Revit curves, so each item takes the Revit-curve branch
            // of TryGetOrSetDsCurve.
            foreach (Autodesk.Revit.DB.Curve item in curveLoop)
            {
                IDsCurveGetter curveGetter = TryGetOrSetDsCurve(item, doc);
                
                if (curveGetter.IsNull) throw new Exception("Curve Argument or Element Id cannot be null");
                if (!curveGetter.IsValidCurve) throw new Exception("Argument is not a proper curve element");
                ret.Add(curveGetter.DsCurve);
            }
            return ret;
        }
        /// <summary>
        /// Builds Revit curves through TryGetOrSetDbCurve in the same way the DesignScript list
        /// version works, and the same IList cast rule applies.
        /// </summary>
        public static IList<Autodesk.Revit.DB.Curve> TryGetOrSetDBCurves(IEnumerable items, Document doc)
        {
            IList<Autodesk.Revit.DB.Curve> ret = new List<Autodesk.Revit.DB.Curve>();
            foreach (var item in ((IList)items))
            {
                IDbCurveGetter curveGetter = TryGetOrSetDbCurve(item, doc);

                if (curveGetter.IsNull) throw new Exception("Curve Argument or Element Id cannot be null");
                if (!curveGetter.IsValidCurve) throw new Exception("Argument is not a proper curve element");
                ret.Add(curveGetter.DbCurve);
            }
            return ret;
        }
        #endregion

        #region Data to Curve (Db)
        /// <summary>
        /// Accepts the same types in the same order as TryGetOrSetDsCurve, but returns wrappers
        /// that produce Revit curves.
        /// </summary>
        public static IDbCurveGetter TryGetOrSetDbCurve(object value, Document document)
        {
            IDbCurveGetter dbCurveGetter = null;
            if (value == null)
            {
                dbCurveGetter = new DbCrvU_Null();
            }
            else if (value is Curve)
            {
                dbCurveGetter = new DbCrvU_DsCurve((Curve)value);
            }
            else if (value is Autodesk.Revit.DB.Curve)
            {
                dbCurveGetter = new DbCrvU_DbCurve((Autodesk.Revit.DB.Curve)value);
            }
            else if (value is ElementId)
            {
                dbCurveGetter = new DbCrvU_ElementId((ElementId)value, document);
            }
            else if (value is Int32)
            {
                dbCurveGetter = new DbCrvU_ElementId(new ElementId(Convert.ToInt32(value)), document);
            }
            else throw new ArgumentException("Passed value is not a curve or an element id");

            if (dbCurveGetter.IsNull) throw new ArgumentException("Passed value is null");
            if (!dbCurveGetter.IsValidCurve) throw new Exception("Element is not a curve");
            return dbCurveGetter;
        }
        #endregion

        #region Data to XYZ
        /// <summary>
        /// Needs no Document, because no accepted input is an element id. Unsupported types get
        /// DbXYZ_Invalid and fail the validity check with an Exception, while null fails earlier
        /// with an ArgumentException.
        /// </summary>
        public static IDbXYZGetter TryGetOrSetDbXYZ(object value)
        {
            IDbXYZGetter dbXYZGetter = null;
            if (value == null)
            {
                dbXYZGetter = new DbXYZ_Null();
            }
            else if (value is Point)
            {
                dbXYZGetter = new DbXYZ_DsPoint((Point)value);
            }
            else if (value is Vector)
            {
                dbXYZGetter = new DbXYZ_DsVector((Vector)value);
            }
            else if (value is XYZ)
            {
                dbXYZGetter = new DbXYZ_XYZ((XYZ)value);
            }
            else
            {
                dbXYZGetter = new DbXYZ_Invalid(value);
            }

            if (dbXYZGetter.IsNull) throw new ArgumentException("Passed value is null");
            if (!dbXYZGetter.IsValidXYZ) throw new Exception("Element is not a XYZ/Point/Vector");
            return dbXYZGetter;
        }
        #endregion

        #region Data to Vector
        /// <summary>
        /// Uses the same dispatch as TryGetOrSetDbXYZ, so a Point or an XYZ is also accepted as a
        /// vector.
        /// </summary>
        public static IDsVectorGetter TryGetOrSetDsVector(object value)
        {
            IDsVectorGetter dsVectorGetter = null;
            if (value == null)
            {
                dsVectorGetter = new DsVector_Null();
            }
            else if (value is Point)
            {
                dsVectorGetter = new DsVector_DsPoint((Point)value);
            }
            else if (value is Vector)
            {
                dsVectorGetter = new DsVector_DsVector((Vector)value);
            }
            else if (value is XYZ)
            {
                dsVectorGetter = new DsVector_XYZ((XYZ)value);
            }
            else
            {
                dsVectorGetter = new DsVector_Invalid(value);
            }

            if (dsVectorGetter.IsNull) throw new ArgumentException("Passed value is null");
            if (!dsVectorGetter.IsValidVector) throw new Exception("Element is not a XYZ/Point/Vector");
            return dsVectorGetter;
        }
        #endregion


        #region Data to Point (Ds)
        /// <summary>
        /// Uses the same dispatch again, so a Vector or an XYZ is also accepted as a point.
        /// </summary>
        public static IDsPointGetter TryGetOrSetDsPoint(object value)
        {
            IDsPointGetter pointGetter = null;
            if (value == null)
            {
                pointGetter = new DsPoint_Null();
            }
            else if (value is Point)
            {
                pointGetter = new DsPoint_DsPoint((Point)value);
            }
            else if (value is Vector)
            {
                pointGetter = new DsPoint_DsVector((Vector)value);
            }
            else if (value is XYZ)
            {
                pointGetter = new DsPoint_XYZ((XYZ)value);
            }
            else
            {
                pointGetter = new DsPoint_Invalid(value);
            }

            if (pointGetter.IsNull) throw new ArgumentException("Passed value is null");
            if (!pointGetter.IsValidPoint) throw new Exception("Element is not a XYZ/Point/Vector");
            return pointGetter;
        }
        #endregion

        #region Data to ElementId
        /// <summary>
        /// With canBeNull true, a null input returns null instead of a getter, so callers that pass
        /// true must check the result for null.
        /// </summary>
        public static IElementIdGetter TryGetElementId(object value,bool canBeNull=false)
        {
            IElementIdGetter elementIdGetter = null;
            if (value == null)
            {
                elementIdGetter = new EidU_Null();
            }
            else if (value is Element)
            {
                elementIdGetter = new EidU_Element((Element)value);
            }
            else if (value is ElementId)
            {
                elementIdGetter = new EidU_ElementId((ElementId)value);
            }
            else if (Is.IsInteger(value))
            {
                // Values accepted by Is.IsInteger are parsed from their string form, so 42 becomes
                // ElementId 42; text that is not a valid Int32, such as a number beyond Int32
                // range, makes Int32.Parse throw.
                elementIdGetter = new EidU_ElementId(new ElementId(Int32.Parse(value.ToString())));
            }
            else
            {
                elementIdGetter = new EidU_Unknown(value);
            }
            
            if (elementIdGetter.IsNull && !canBeNull) throw new ArgumentException("Passed value is null");
            if (elementIdGetter.IsNull && canBeNull) return null;
            if (!elementIdGetter.IsValidElementId) throw new Exception("Could not extract ElementId");
            return elementIdGetter;
        }
        #endregion

        #region Data to Element
        /// <summary>
        /// The TElement test comes before the int and ElementId tests, so a value already of the
        /// requested type is returned without a Document lookup. Anything unmatched goes to
        /// RVU_UnkownElement, whose constructor can throw its own exceptions before the checks
        /// below run.
        /// </summary>
        public static IRevitElementGetter<TElement> TryGetRevitElement<TElement>(object value,Document document) where TElement:class
        {
            IRevitElementGetter<TElement> elementGetter = null;
            if (value == null)
            {
                elementGetter = new RVU_Null<TElement>();
            }
            else if (value is TElement)
            {
                elementGetter = new RVU_ElementSelf<TElement>((TElement)value);
            }
            else if (value is int)
            {
                elementGetter = new RVU_Int<TElement>(value,document);
            }
            else if (value is ElementId)
            {
                elementGetter = new RVU_ElementId<TElement>((ElementId)value, document);
            }
            else
            {
                elementGetter = new RVU_UnkownElement<TElement>( value, document);
            }

            if (elementGetter.IsNull) throw new ArgumentException($"Element of type {typeof(TElement)} is null");
            if (!elementGetter.IsValidElement) throw new Exception($"Could not extract element of type {typeof(TElement)}");
            return elementGetter;
        }
        #endregion

        /// <summary>
        /// Revit stores lengths internally in feet, so 1.0 internal converts to 304.8 mm, and
        /// ConvertToInternalInMM turns 304.8 back into 1.0.
        /// </summary>
        public static double ConvertFromInternalInMM(double value)
        {
           return UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_MILLIMETERS);
        }
        public static double ConvertToInternalInMM(double value)
        {
            return UnitUtils.ConvertToInternalUnits(value, DisplayUnitType.DUT_MILLIMETERS);
        }
        /// <summary>
        /// Works in square millimetres against internal square feet: 1.0 internal is 92903.04 mm².
        /// </summary>
        public static double ConvertFromInternalInMMSQ(double value)
        {
            return UnitUtils.ConvertFromInternalUnits(value, DisplayUnitType.DUT_SQUARE_MILLIMETERS);
        }
        public static double ConvertToInternalInMMSQ(double value)
        {
            return UnitUtils.ConvertToInternalUnits(value, DisplayUnitType.DUT_SQUARE_MILLIMETERS);
        }
    }
}
