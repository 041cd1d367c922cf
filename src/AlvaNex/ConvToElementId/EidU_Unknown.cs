/*
 * Reads an element id by reflection from an object of any type, through its public instance
 * property named Id. The first pass accepts the value if it is an ElementId. If that fails, the
 * second pass unboxes the value as an int and builds a new ElementId from it, unless the int is
 * -1. Any exception in either pass is swallowed, which leaves IsValidElementId false and Id null.
 */
using System.Reflection;
using Autodesk.Revit.DB;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToElementId
{
    public class EidU_Unknown : IElementIdGetter
    {
        public object OriginalContext { get; private set; }
        public ElementId Id { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElementId { get; private set; }


        public EidU_Unknown(object element)
        {
            OriginalContext = element;
            IsNull = false;
            IsValidElementId = false;


            try
            {
                // A null element or a missing Id property throws here or on the next line, and the
                // empty catch absorbs it.
                var propInfo = element.GetType().GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);
                var val = propInfo.GetValue(element) as ElementId;
                if (val != null)
                {
                    Id = val;
                    IsValidElementId = true;
                }
            }
            catch
            {
            }

            if (!IsValidElementId)
            {
                try
                {
                    var propInfo = element.GetType().GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);
                    // -1 serves as "no value", so an object without an Id property, or one whose
                    // int Id is -1, ends up invalid.
                    int val = -1;
                    if (propInfo != null)
                        val = (int)propInfo.GetValue(element);
                    if (val != -1)
                    {
                        Id = new ElementId(val);
                        IsValidElementId = true;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
