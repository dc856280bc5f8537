/*
 * Static helpers over via.physics collidables. They read per-triangle mask bits from mesh and
 * compound shapes, intersect a line segment with sphere, capsule or box shapes, build segment sets
 * that cover capsules and swept shapes, and read or write radius, centre and endpoints. Every
 * method branches on collidable.Shape.ShapeType and casts to the matching shape class. Queries
 * cast TransformedShape, while the Raw methods read and write collidable.Shape itself. Shape types
 * a method does not list fall through to a neutral result: -1, false, zero, an empty list, or no
 * change.
 */
using System;
using System.Collections.Generic;
using via;
using static via.collision;
using via.physics;

namespace app.Collision
{
    static class Shape
    {
        /// <summary>
        /// Returns the mask bits for the triangle or sub-shape addressed by key, or -1 for any
        /// shape type other than Mesh and StaticCompound.
        /// </summary>
        static public Int32 getMaskBits(via.physics.Shape shape, UInt32 key)
        {
            Int32 materialKey = -1;

            switch (shape.ShapeType)
            {
                case ShapeType.Mesh:
                    {
                        var mesh = shape as MeshShape;
                        materialKey = (Int32)mesh.getTriangleMaskBits(key);
                    }
                    break;
                case ShapeType.StaticCompound:
                    {
                        var compShape = shape as StaticCompoundShape;
                        // For a compound, the upper 16 bits of key hold a 1-based instance number
                        // and the lower 16 bits the key inside that instance. For example, key
                        // 0x00030005 selects Instances[2] with sub-key 5. An upper half of 0 gives
                        // index -1.
                        var instance = compShape.Instances[(Int32)(key >> 16) - 1];

                        // The recursion passes only the lower 16 bits, so a nested compound inside
                        // an instance sees an upper half of 0.
                        materialKey = getMaskBits(instance.Shape, key & (0x0000FFFF));
                    }
                    break;
            }

            return materialKey;
        }

        /// <summary>
        /// Tests the segment against a sphere, capsule or box collidable and writes the first
        /// contact point into position on a hit. On a miss, or for any other shape type, it returns
        /// false and leaves position unchanged.
        /// </summary>
        static public bool find(Collidable collidable, LineSegment lineSegment, ref vec3 position)
        {
            var ret = false;

            // t and moving_contact are only filled because collision.find takes them by ref; just
            // contact.pos is used.
            var t = 0.0f;
            Contact contact = new Contact();
            Contact moving_contact = new Contact();

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Sphere:
                    {
                        // The case is chosen from Shape.ShapeType, but the cast is done on
                        // TransformedShape, so both must be of the same class.
                        var sphereShape = collidable.TransformedShape as SphereShape;
                        if (collision.find(lineSegment, new Sphere(sphereShape.Center, sphereShape.Radius), ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.TransformedShape as CapsuleShape;
                        if (collision.find(lineSegment, new Capsule(capsuleShape.PosA, capsuleShape.PosB, capsuleShape.Radius), ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }
                    }
                    break;

                case ShapeType.Box:
                    {
                        var boxShape = collidable.TransformedShape as BoxShape;
                        if (collision.find(lineSegment, boxShape.Box, ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }
                            
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Same test as the LineSegment overload, with the segment built from start to end.
        /// </summary>
        static public bool find(Collidable collidable, vec3 start, vec3 end, ref vec3 position)
        {
            var ret = false;

            var t = 0.0f;
            Contact contact = new Contact();
            Contact moving_contact = new Contact();

            var line = new LineSegment(start, end);

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.TransformedShape as SphereShape;
                        if (collision.find(line, new Sphere(sphereShape.Center, sphereShape.Radius), ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.TransformedShape as CapsuleShape;
                        if (collision.find(line, new Capsule(capsuleShape.PosA, capsuleShape.PosB, capsuleShape.Radius), ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }
                    }
                    break;

                case ShapeType.Box:
                    {
                        var boxShape = collidable.TransformedShape as BoxShape;
                        if (collision.find(line, boxShape.Box, ref t, ref contact, ref moving_contact))
                        {
                            ret = true;
                            position = contact.pos;
                        }

                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Builds line segments that trace a capsule or a swept shape. Segments can be lengthened
        /// or shortened by multiples of the shape's radius. Shape types not listed give an empty
        /// list.
        /// </summary>
        static public List<LineSegment> calcLine(Collidable collidable, float adjStart = 0.0f, float adjEnd = 0.0f)
        {
            var ret = new List<LineSegment>();

            var r = 0.0f;

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.TransformedShape as CapsuleShape;
                        r = capsuleShape.Radius;

                        var line = new LineSegment();
                        line.start = capsuleShape.PosA;
                        line.end = capsuleShape.PosB;

                        ret.Add(line);
                    }
                    break;
                // A moving sphere is covered by the single path its centre travelled from
                // PreviousSphere to Sphere.
                case ShapeType.ContinuousSphere:
                    {
                        var sphereShape = collidable.TransformedShape as ContinuousSphereShape;
                        r = sphereShape.Sphere.Radius;

                        var line = new LineSegment();
                        line.start = sphereShape.PreviousSphere.Center;
                        line.end = sphereShape.Sphere.Center;

                        ret.Add(line);

                    }
                    break;

                // A moving capsule is covered by rails: one from the previous p0 to the current
                // p0, intermediate rails along the axis, and one for p1.
                case ShapeType.ContinuousCapsule:
                    {
                        var capsuleShape = collidable.TransformedShape as ContinuousCapsuleShape;
                        r = capsuleShape.Capsule.Radius;

                        var line = new LineSegment();
                        line.start = capsuleShape.PreviousCapsule.p0;
                        line.end = capsuleShape.Capsule.p0;

                        ret.Add(line);

                        var length = MathEx.length(capsuleShape.Capsule.p0 - capsuleShape.Capsule.p1);

                        // len is the reciprocal of the current axis length. It also scales the
                        // previous axis, so dir2 is a unit vector only when the previous capsule
                        // had the same length.
                        var len = 1.0f / length;

                        var dir1 = (capsuleShape.Capsule.p1 - capsuleShape.Capsule.p0) * len;
                        var dir2 = (capsuleShape.PreviousCapsule.p1 - capsuleShape.PreviousCapsule.p0) * len;

                        // The number of rails is chosen so they are spaced no farther apart than
                        // the radius. For length 3 and r 1, n = 3 and delta = 1, so the loop adds
                        // rails at 1 and 2 units from p0, giving four segments in all.
                        var n = via.math.ceilf(length / r);
                        var delta = length / n;

                        for (int i = 1; i < n; i++)
                        {
                            var line2 = new LineSegment();
                            line2.start = capsuleShape.PreviousCapsule.p0 + (dir2 * delta * i);
                            line2.end = capsuleShape.Capsule.p0 + (dir1 * delta * i);

                            ret.Add(line2);
                        }

                        var line3 = new LineSegment();
                        line3.start = capsuleShape.PreviousCapsule.p1;
                        line3.end = capsuleShape.Capsule.p1;
 
                        ret.Add(line3);

                    }
                    break;

            }

            // Each segment is pushed past its start by r * adjStart, away from its end, and past
            // its end by r * adjEnd. Negative factors pull the ends inward. For example, r 0.5 and
            // adjStart 1 move the start 0.5 units further out. The adjusted segments are returned
            // in a new list.
            if (adjStart != 0.0f || adjEnd != 0.0f)
            {
                var retTemp = new List<LineSegment>();
                foreach (var line in ret)
                {
                    var line2 = new LineSegment(line.start, line.end);

                    line2.start = line2.start + MathEx.normalize(line.start - line.end) * r * adjStart;
                    line2.end = line2.end + MathEx.normalize(line.end - line.start) * r * adjEnd;
                    retTemp.Add(line2);
                }
                return retTemp;
            }
            else
            {
                return ret;
            }
        }

        /// <summary>
        /// Returns a reference point for the collidable. For unlisted shape types it uses the
        /// owning GameObject's position, or the zero vector when there is no GameObject.
        /// </summary>
        static public vec3 calcCenter(Collidable collidable)
        {
            vec3 ret;

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.TransformedShape as SphereShape;
                        ret = sphereShape.Center;
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.TransformedShape as CapsuleShape;
                        ret = (capsuleShape.PosA + capsuleShape.PosB) * 0.5f;
                    }
                    break;

                case ShapeType.Box:
                    {
                        var boxShape = collidable.TransformedShape as BoxShape;

                        ret = MathEx.getPosition(boxShape.Coord);
                        // For a box, the point is the position of Coord moved down by Extent.y on
                        // the y axis, not the box's own origin.
                        ret.y -= boxShape.Extent.y;
                    }
                    break;

                default:
                    {
                        var gameObj = collidable.GameObject;
                        if (gameObj)
                        {
                            ret = gameObj.Transform.Position;
                        }
                        else
                        {
                            ret = via.vec3.Zero;
                        }
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Radius of the TransformedShape for sphere, capsule and their continuous forms, or 0 for
        /// any other type such as a box.
        /// </summary>
        static public float getRadius(Collidable collidable)
        {
            var ret = 0.0f;

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.TransformedShape as SphereShape;
                        ret = sphereShape.Radius;
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.TransformedShape as CapsuleShape;
                        ret = capsuleShape.Radius;
                    }
                    break;

                case ShapeType.ContinuousSphere:
                    {
                        var conSphereShape = collidable.TransformedShape as ContinuousSphereShape;
                        ret = conSphereShape.Sphere.Radius;
                    }
                    break;

                case ShapeType.ContinuousCapsule:
                    {
                        var conSphereShape = collidable.TransformedShape as ContinuousCapsuleShape;
                        ret = conSphereShape.Capsule.Radius;
                    }
                    break;

                default:
                    ret = 0.0f;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Same as getRadius but read from collidable.Shape rather than TransformedShape.
        /// </summary>
        static public float getRadiusRaw(Collidable collidable)
        {
            var ret = 0.0f;

            switch (collidable.Shape.ShapeType)
            {
                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.Shape as SphereShape;
                        ret = sphereShape.Radius;
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.Shape as CapsuleShape;
                        ret = capsuleShape.Radius;
                    }
                    break;

                case ShapeType.ContinuousSphere:
                    {
                        var conSphereShape = collidable.Shape as ContinuousSphereShape;
                        ret = conSphereShape.Sphere.Radius;
                    }
                    break;

                case ShapeType.ContinuousCapsule:
                    {
                        var conSphereShape = collidable.Shape as ContinuousCapsuleShape;
                        ret = conSphereShape.Capsule.Radius;
                    }
                    break;

                default:
                    ret = 0.0f;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Writes a new radius into collidable.Shape. Unlisted types are left unchanged.
        /// </summary>
        static public void setRadiusRaw(Collidable collidable, float radius)
        {
            switch (collidable.Shape.ShapeType)
            {
                default:
                    break;


                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.Shape as SphereShape;
                        sphereShape.Radius = radius;
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.Shape as CapsuleShape;
                        capsuleShape.Radius = radius;
                    }
                    break;

                case ShapeType.ContinuousSphere:
                    {
                        var conSphereShape = collidable.Shape as ContinuousSphereShape;
                        
                        // The continuous forms get a newly built Sphere or Capsule that keeps the
                        // current centre or endpoints, assigned back to the property.
                        // PreviousSphere and PreviousCapsule keep their old radius.
                        var center = conSphereShape.Sphere.Center;
                        var conSphere = new Sphere(center, radius);
                        conSphereShape.Sphere = conSphere;
                    }
                    break;

                case ShapeType.ContinuousCapsule:
                    {
                        var conCapsuleShape = collidable.Shape as ContinuousCapsuleShape;

                        var pos0 = conCapsuleShape.Capsule.p0;
                        var pos1 = conCapsuleShape.Capsule.p1;
 
                        var capsule2 = new Capsule(pos0, pos1, radius);
                        conCapsuleShape.Capsule = capsule2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies radius and endpoints (p0 to PosA, p1 to PosB) onto a plain Capsule shape. Other
        /// types are ignored.
        /// </summary>
        static public void setCapsuleRaw(Collidable collidable, Capsule capsule)
        {
            switch (collidable.Shape.ShapeType)
            {
                default:
                    break;


                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.Shape as CapsuleShape;

                        capsuleShape.Radius = capsule.Radius;
                        capsuleShape.PosA = capsule.p0;
                        capsuleShape.PosB = capsule.p1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reverse of setCapsuleRaw. For non-capsule shapes, capsule is returned exactly as passed
        /// in.
        /// </summary>
        static public void getCapsuleRaw(Collidable collidable, ref Capsule capsule)
        {
            switch (collidable.Shape.ShapeType)
            {
                default:
                    break;


                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.Shape as CapsuleShape;

                        capsule.Radius = capsuleShape.Radius;
                        capsule.p0 = capsuleShape.PosA;
                        capsule.p1 = capsuleShape.PosB;
                    }
                    break;

            }
        }

        /// <summary>
        /// A sphere uses only pos0 as its centre. A capsule sets PosA and PosB, and since pos1
        /// defaults to the zero vector, omitting it moves PosB to the origin. Continuous shapes and
        /// other types are not moved.
        /// </summary>
        static public void setPositionRaw(Collidable collidable, vec3 pos0, vec3 pos1 = new vec3())
        {
            switch (collidable.Shape.ShapeType)
            {
                default:
                    break;


                case ShapeType.Sphere:
                    {
                        var sphereShape = collidable.Shape as SphereShape;
                        sphereShape.Center = pos0;
                    }
                    break;

                case ShapeType.Capsule:
                    {
                        var capsuleShape = collidable.Shape as CapsuleShape;
                        capsuleShape.PosA = pos0;
                        capsuleShape.PosB = pos1;
                    }
                    break;

                case ShapeType.ContinuousSphere:
                case ShapeType.ContinuousCapsule:
                    break;
            }
        }
    }
}
