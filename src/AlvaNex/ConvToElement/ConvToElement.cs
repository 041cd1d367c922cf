/*
 * Wraps the inputs a caller may pass for a Revit element (an ElementId, an integer id, an object
 * with an Id property, the element itself, or null) in IRevitElementGetter objects that resolve
 * the element in their constructors. Each wrapper records the input as OriginalContext and sets
 * IsNull and IsValidElement. ConvertingDataFactory.TryGetRevitElement picks a wrapper by input
 * type and throws when the result is null or invalid. Lookups use Document.GetElement followed by
 * an 'as' or 'is' test against TElement, so an element of the wrong type is not accepted.
 */
using System;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToElement
{
    public class RVU_ElementId<TElement> : IRevitElementGetter<TElement> where TElement:class
    {
        public object OriginalContext { get; private set; }
        public TElement Element { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElement { get; private set; }
        public RVU_ElementId(ElementId elementId,Document document)
        {
            this.OriginalContext = elementId;
            IsNull = false;
            // The as-cast yields null both when no element has this id and when the element is not
            // a TElement, and either case leaves IsValidElement false.
            Element = document.GetElement(elementId) as TElement;
            if (Element != null)
            {
                IsValidElement = true;
            }
            else
            {
                IsValidElement = false;
            }
        }
    }
    public class RVU_Int<TElement> : IRevitElementGetter<TElement> where TElement : class
    {
        public object OriginalContext { get; private set; }
        public TElement Element { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElement { get; private set; }
        public RVU_Int(object value,Document document)
        {
            this.OriginalContext = value;
            IsNull = false;
            IsValidElement = false;
            // The value is converted twice, once by Convert.ToInt32 and once by parsing its
            // string, so an input that fails either conversion throws here; a boxed 7 gives
            // ElementId 7 both ways.
            ElementId elementId = new ElementId(Convert.ToInt32(value));
            ElementId elementId_ = new ElementId(Int32.Parse(value.ToString()));
            if (elementId != null)
            {
                Element = document.GetElement(elementId) as TElement;
            }
            else if (elementId_ != null)
            {
                Element = document.GetElement(elementId_) as TElement;
            }
            if (Element != null) { IsValidElement = true; }
       }
    }
    public class RVU_Null<TElement> : IRevitElementGetter<TElement> where TElement : class
    {
        /// <summary>
        /// Every member is fixed, so this wrapper only reports a null input, which the factory
        /// turns into an ArgumentException.
        /// </summary>
        public object OriginalContext { get { return null; } }
        public TElement Element { get { return null; } }
        public bool IsNull { get { return true; } }
        public bool IsValidElement { get { return false; } }
        public RVU_Null()
        {
        }
    }
    public class RVU_UnkownElement<TElement> : IRevitElementGetter<TElement> where TElement : class
    {
        public object OriginalContext { get; private set; }
        public TElement Element { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElement { get; private set; }
        public RVU_UnkownElement(object element, Document document)
        {
            this.OriginalContext = element;
            IsNull = false;
            IsValidElement = false;
            Type t = element.GetType();
            // Any object with a public instance Id property is accepted, but only an int or
            // ElementId value from it is looked up.
            PropertyInfo propInfo = t.GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);
            if (propInfo == null)
            {
                IsValidElement = false;
                return;
            }
            var result = propInfo.GetValue(element);
            if (result == null)
            {
                IsValidElement = false;
                return;
            }
            object revitElement = null;
            if (result is int)
            {
                revitElement = document.GetElement(new ElementId(Convert.ToInt32(result)));
            }
            if (result is ElementId)
            {
                revitElement = document.GetElement((ElementId)result);
            }

            // Unlike the other wrappers, a failed lookup throws from the constructor instead of
            // only leaving IsValidElement false; an Id of another type, such as a long, leaves
            // revitElement null and ends here too.
            if (revitElement == null)
            {
                IsValidElement = false;
                throw new Exception("Couldn't find specified object");
            }
            
            // The element exists but is not a TElement, so this mismatch gets its own message,
            // separate from a missing element.
            if (revitElement is TElement)
            {
                Element = (TElement)revitElement;
                IsValidElement = true;
                return;
            }
            else
            {
                throw new Exception("Invalid type conversion");
            }
            
        }
    }
    /// <summary>
    /// Needs no Document, because the value already is a TElement; it is stored as both context and
    /// element and always reported valid.
    /// </summary>
    public class RVU_ElementSelf<TElement> : IRevitElementGetter<TElement>
    {
        public object OriginalContext { get; private set; }
        public TElement Element { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElement { get; private set; }
        public RVU_ElementSelf(TElement value)
        {
            this.OriginalContext = value;
            Element = value;
            IsNull = false;
            IsValidElement = true;
        }
    }
}
