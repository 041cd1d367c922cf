/*
 * Holds a growable list of Revit XYZ normals, created empty, from one normal, or from an existing
 * list.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MideVio.RevitWrappers
{
    public class NormalCollection
    {
        private List<XYZ> Normals{get;set;}
        public NormalCollection()
        {
            Normals = new List<XYZ>();
        }

        public NormalCollection(XYZ normal)
        {
            Normals = new List<XYZ>() { normal };
        }

        /// <summary>
        /// The given list is stored, not copied, so the caller's later changes show up here.
        /// </summary>
        public NormalCollection(List<XYZ> normals)
        {
            Normals = normals;
        }



        public void Append(XYZ XYZnormal)
        {
            Normals.Add(XYZnormal);
        }

        /// <summary>
        /// Returns the internal list itself, so callers can change the collection through it.
        /// </summary>
        public List<XYZ> GetNormals()
        {
            return Normals;
        }
    }
    
}
