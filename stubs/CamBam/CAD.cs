// Stand-in for CamBam's plug-in API (CamBam.CAD), not CamBam: only what the DragKnife plug-in and its example call.
// The geometry is computed for real; there is no file format and no drawing on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using CamBam.Geom;

namespace CamBam.CAD
{
    public class Entity
    {
        public int ID;
    }

    // a vertex; Bulge = tan(sweep/4) of the segment from it to the next vertex, positive counter-clockwise
    public struct PolylineItem
    {
        public double X, Y, Z, Bulge;

        public PolylineItem(double x, double y, double z, double bulge)
        {
            X = x;
            Y = y;
            Z = z;
            Bulge = bulge;
        }
    }

    public class Polyline : Entity
    {
        public List<PolylineItem> Points = new List<PolylineItem>();
        public bool Closed;

        public void Add(double x, double y, double z, double bulge) => Points.Add(new PolylineItem(x, y, z, bulge));

        public void CloneFrom(Entity entity)
        {
            Points = new List<PolylineItem>(((Polyline)entity).Points);
            Closed = ((Polyline)entity).Closed;
        }

        // from the signed area, arcs included; Unknown when open
        public RotationDirection Direction
        {
            get
            {
                double area = 0;
                for (int i = 0; Closed && i < Points.Count; i++)
                {
                    PolylineItem a = Points[i], b = Points[(i + 1) % Points.Count];
                    area += (a.X * b.Y - b.X * a.Y) / 2;
                    if (a.Bulge != 0)
                    {
                        double sweep = 4 * Math.Atan(a.Bulge), half = Math.Sin(sweep / 2);
                        double chord2 = (b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y);
                        area += chord2 / (8 * half * half) * (sweep - Math.Sin(sweep));
                    }
                }
                return area > 0 ? RotationDirection.CCW : area < 0 ? RotationDirection.CW : RotationDirection.Unknown;
            }
        }

        // the same path walked backwards: each bulge moves to its segment's new start vertex, negated
        public void Reverse()
        {
            int n = Points.Count;
            Points = Enumerable.Range(0, n).Select(k => new PolylineItem(Points[n - 1 - k].X, Points[n - 1 - k].Y,
                Points[n - 1 - k].Z, -Points[(2 * n - 2 - k) % n].Bulge)).ToList();
        }
    }

    public class PolyRectangle : Polyline { }

    public class XPolySegment
    {
        public Point2F P1, P2;
        public double Length;
        // the unit direction of travel at P1 and at P2, turned once by Normal(); zero for a segment of zero length
        public Vector2F VNormal1, VNormal2;
        public XPolySegment NextSegment;

        protected XPolySegment(Point2F p1, Point2F p2, double sweep)
        {
            P1 = p1;
            P2 = p2;
            Vector2F chord = new Vector2F(p1, p2);
            Length = sweep == 0 ? chord.Length : Math.Abs(sweep / (2 * Math.Sin(sweep / 2))) * chord.Length;
            VNormal1 = Turn(chord, -sweep / 2).Normal();
            VNormal2 = Turn(chord, sweep / 2).Normal();
        }

        private static Vector2F Turn(Vector2F v, double angle)
        {
            double c = Math.Cos(angle) / v.Length, s = Math.Sin(angle) / v.Length;
            return v.Length == 0 ? v : new Vector2F(v.X * c - v.Y * s, v.X * s + v.Y * c);
        }
    }

    public class XPolySegLine : XPolySegment
    {
        public XPolySegLine(Point2F p1, Point2F p2) : base(p1, p2, 0) { }
    }

    public class XPolySegArc : XPolySegment
    {
        public double Sweep;

        public XPolySegArc(Point2F p1, Point2F p2, double bulge) : base(p1, p2, 4 * Math.Atan(bulge))
        {
            Sweep = 4 * Math.Atan(bulge);
        }
    }

    public class XPolyline
    {
        private readonly List<XPolySegment> segments = new List<XPolySegment>();

        public XPolyline(Polyline polyline)
        {
            List<PolylineItem> points = polyline.Points;
            for (int i = 0; i < (polyline.Closed ? points.Count : points.Count - 1); i++)
            {
                PolylineItem a = points[i], b = points[(i + 1) % points.Count];
                Point2F p1 = new Point2F(a.X, a.Y), p2 = new Point2F(b.X, b.Y);
                segments.Add(a.Bulge == 0 ? (XPolySegment)new XPolySegLine(p1, p2) : new XPolySegArc(p1, p2, a.Bulge));
                if (i > 0) segments[i - 1].NextSegment = segments[i];
            }
            if (polyline.Closed) LastSegment.NextSegment = FirstSegment;
        }

        public XPolySegment FirstSegment => segments.FirstOrDefault();
        public XPolySegment LastSegment => segments.LastOrDefault();
        public int NumSegments => segments.Count;
    }

    public class Layer
    {
        public List<Entity> Entities = new List<Entity>();
    }

    public class CADFile
    {
        public Layer ActiveLayer = new Layer();
        private int lastID;

        // gives the entity its ID and adds it to the active layer
        public void Add(Entity entity)
        {
            entity.ID = ++lastID;
            ActiveLayer.Entities.Add(entity);
        }
    }
}
