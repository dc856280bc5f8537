/*
 * Checks vec3, Quaternion, mat4, AABB and Range against hand-worked numbers: turns of the Z axis,
 * matrices applied to a point, a box grown point by point, and vector and range arithmetic. Vector
 * results go through Near, which allows small float error, while exact values use Assert.Equal.
 */
using System;
using via;
using Range = via.Range;
using Xunit;

/// <summary>
/// The value-type rules that movement and AI rest on. Only managed members: via.vector, via.matrix
/// and via.quaternion are engine calls.
/// </summary>
public class ViaValueTypeTests
{
    /// <summary>
    /// Each component must be within 1e-5 of its expected value, because products with H never land
    /// exactly on 0 or 1.
    /// </summary>
    static void Near(vec3 expected, vec3 actual)
    {
        Assert.True(Math.Abs(expected.x - actual.x) < 1e-5f && Math.Abs(expected.y - actual.y) < 1e-5f && Math.Abs(expected.z - actual.z) < 1e-5f,
            "expected " + expected + " but got " + actual);
    }

    /// <summary>
    /// About 0.7071, the cosine and sine of 45 degrees, which is half of a 90 degree turn.
    /// </summary>
    static readonly float H = (float)Math.Sqrt(0.5);

    [Fact]
    public void QuaternionRotatesVectorsAndAppliesTheRightFactorFirst()
    {
        var yaw90 = new Quaternion(0, H, 0, H);
        var pitch90 = new Quaternion(H, 0, 0, H);

        Near(vec3.AxisZ, Quaternion.Identity * vec3.AxisZ);
        Near(vec3.AxisX, yaw90 * vec3.AxisZ);
        Near(-vec3.AxisY, pitch90 * vec3.AxisZ);
        // Two 90 degree yaws make a half turn, so Z goes to -Z.
        Near(-vec3.AxisZ, (yaw90 * yaw90) * vec3.AxisZ);
        // pitch first takes Z to -Y, which the yaw leaves; yaw first takes Z to X, which the pitch leaves
        Near(-vec3.AxisY, (yaw90 * pitch90) * vec3.AxisZ);
        Near(vec3.AxisX, (pitch90 * yaw90) * vec3.AxisZ);
        // rotation keeps length
        Near(new vec3(2, 3, 0), yaw90 * new vec3(0, 3, 2));
    }

    [Fact]
    public void MatrixMovesPointsAndComposesLeftFirst()
    {
        var yaw90 = new mat4(new vec4(0, 0, -1, 0), new vec4(0, 1, 0, 0), new vec4(1, 0, 0, 0), new vec4(0, 0, 0, 1));
        var move = mat4.Identity;
        move.m3 = new vec4(10, 0, 0, 1);

        Near(new vec3(1, 2, 0), new vec3(1, 2, 0) * mat4.Identity);
        // The point is read as a row: 1 times the first row plus 2 times the second row gives
        // (0,2,-1).
        Near(new vec3(0, 2, -1), new vec3(1, 2, 0) * yaw90);
        // Rotating first gives (0,2,-1), and adding the translation row (10,0,0) then gives
        // (10,2,-1). The other order moves the point to (11,2,0) and then rotates it to (0,2,-11).
        Near(new vec3(10, 2, -1), new vec3(1, 2, 0) * (yaw90 * move));
        Near(new vec3(0, 2, -11), new vec3(1, 2, 0) * (move * yaw90));
        Assert.Equal(yaw90 * move, mat4.Parse((yaw90 * move).ToString()));
    }

    [Fact]
    public void BoxGrowsFromEmptyToHoldEveryPoint()
    {
        var box = AABB.Empty;
        box.inflate(new vec3(1, -2, 3));
        Assert.Equal(new vec3(1, -2, 3), box.minpos);
        Assert.Equal(new vec3(1, -2, 3), box.maxpos);

        box.inflate(new vec3(-1, 4, 3));
        // Both earlier points have z 3, so only this origin point lowers minpos.z to 0.
        box.inflate(new vec3(0, 0, 0));
        Assert.Equal(new vec3(-1, -2, 0), box.minpos);
        Assert.Equal(new vec3(1, 4, 3), box.maxpos);
    }

    [Fact]
    public void VectorArithmeticAndRangesWalkAsMovementReadsThem()
    {
        var from = new vec3(1, 2, 3);
        var to = new vec3(4, 6, 3);
        Near(new vec3(3, 4, 0), to - from);
        Near(new vec3(2.5f, 4, 3), from + (to - from) * 0.5f);
        Near(new vec3(-1.5f, -2, 0), -(to - from) / 2);
        // Multiplies component by component: 5*1, 1*4, 2*3.
        Near(new vec3(5, 4, 6), new vec3(5, 1, 2) * new vec3(1, 4, 3));

        // a base and a spread: new Range(6, 12) spreads 6 to 18
        var drift = new Range(150, 50);
        // 150 plus half the spread of 50 gives 175.
        Assert.Equal(175f, drift.calcRange(0.5f));
        var interval = new Range(6, 12);
        Assert.Equal(6f, interval.calcRange(0));
        Assert.Equal(18f, interval.calcRange(1));
    }
}
