/*
 * Static debug-drawing calls whose bodies are supplied natively. The drawString overloads place
 * text at a 2D Point, at a PageAlignment plus a Point offset, or at a world vec3 with or without
 * an alignment, and fillRect paints a Rect in one Color. Shorter overloads omit Color, and only
 * the vec3 forms can take depthTest.
 */
namespace via.gui;

using System;
using System.Runtime.CompilerServices;
using via;

public static class debug {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, Point pos, Size size);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, Point pos, Size size, Color color);
    /// <summary>
    /// With a PageAlignment, the Point argument is named offset rather than pos.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, PageAlignment align, Point offset, Size size);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, PageAlignment align, Point offset, Size size, Color color);
    /// <summary>
    /// World-space overloads take a vec3; the ones ending in a bool also pass depthTest.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, vec3 pos, Size size);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, vec3 pos, Size size, Color color);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, vec3 pos, Size size, Color color, bool depthTest);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, PageAlignment align, vec3 pos, Size size);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, PageAlignment align, vec3 pos, Size size, Color color);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void drawString(String str, PageAlignment align, vec3 pos, Size size, Color color, bool depthTest);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void fillRect(Rect rect, Color color);
}
