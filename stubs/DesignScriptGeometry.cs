// Stand-in for Dynamo's geometry library (Autodesk.DesignScript.Geometry), which no registry serves.
// Only the members the library calls, plus what a caller needs to make input; not the real library.
namespace Autodesk.DesignScript.Geometry
{
    public class Point
    {
        protected Point(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static Point ByCoordinates(double x, double y, double z) => new Point(x, y, z);

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString() => $"Point(X = {X}, Y = {Y}, Z = {Z})";
    }

    public class Vector
    {
        protected Vector(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static Vector ByCoordinates(double x, double y, double z) => new Vector(x, y, z);

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString() => $"Vector(X = {X}, Y = {Y}, Z = {Z})";
    }

    public abstract class Curve
    {
        public abstract Point StartPoint { get; }
        public abstract Point EndPoint { get; }
    }

    public class Line : Curve
    {
        private Line(Point start, Point end) { StartPoint = start; EndPoint = end; }

        /// <summary>
        /// This stub builds a line even from two equal points, whereas Dynamo's
        /// Line.ByStartPointEndPoint fails when the points coincide.
        /// </summary>
        public static Line ByStartPointEndPoint(Point startPoint, Point endPoint) => new Line(startPoint, endPoint);

        public override Point StartPoint { get; }
        public override Point EndPoint { get; }

        public override string ToString() => $"Line(StartPoint = {StartPoint}, EndPoint = {EndPoint})";
    }
}
