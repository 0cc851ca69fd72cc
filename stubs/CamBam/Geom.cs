// Stand-in for CamBam's plug-in API (CamBam.Geom), not CamBam: only what the DragKnife plug-in calls.
using System;

namespace CamBam.Geom
{
    public enum RotationDirection { Unknown, CW, CCW }

    public struct Point2F
    {
        public double X, Y;

        public Point2F(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => "(" + X + "," + Y + ")";
    }

    public struct Vector2F
    {
        public double X, Y;

        public Vector2F(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vector2F(Point2F from, Point2F to) : this(to.X - from.X, to.Y - from.Y) { }

        public double Length => Math.Sqrt(X * X + Y * Y);

        // a quarter turn counter-clockwise
        public Vector2F Normal() => new Vector2F(-Y, X);

        public void Invert()
        {
            X = -X;
            Y = -Y;
        }

        public static double DotProduct(Vector2F a, Vector2F b) => a.X * b.X + a.Y * b.Y;

        public override string ToString() => "(" + X + "," + Y + ")";
    }

    public struct Vector3F
    {
        public double X, Y, Z;

        public Vector3F(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3F CrossProduct(Vector3F a, Vector3F b) =>
            new Vector3F(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public override string ToString() => "(" + X + "," + Y + "," + Z + ")";
    }
}
