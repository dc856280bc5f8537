using System;

using System.Runtime.CompilerServices;

namespace via {

  public static class debug {

    //
    // Initialize
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void initialize(int argCount, string argStrTbl);

    //
    // Finalize
    //

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void finalize();

    //
    // traceLine
    //

    public static void traceLine(string format, params object[] arg) {
    }

    //
    // warningLine
    //

    public static void warningLine(string format, params object[] arg) {
    }

    //
    // infoLine
    //

    public static void infoLine(string format, params object[] arg) {
    }

    //
    // errorLine
    //

    public static void errorLine(string format, params object[] arg) {
#if DEBUG
    Console.ForegroundColor = ConsoleColor.DarkRed;
    Console.WriteLine(format, arg);
#endif
    }

    //
    // fatalLine
    //

    public static void fatalLine(string format, params object[] arg) {
      Console.ForegroundColor = ConsoleColor.DarkRed;
      Console.WriteLine(format, arg);
    }

    //
    // traceLine
    //

    public static void traceLine(string message) {
    }

    //
    // warningLine
    //

    public static void warningLine(string message) {
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static void message(string message);

    //
    // infoLine
    //

    public static void infoLine(string message) {
    }

    //
    // errorLine
    //

    public static void errorLine(string message) {
#if DEBUG
    Console.ForegroundColor = ConsoleColor.DarkRed;
    Console.WriteLine(message);
#endif
    }

    //
    // fatalLine
    //

    public static void fatalLine(string message) {
      Console.ForegroundColor = ConsoleColor.DarkRed;
      Console.WriteLine(message);
    }

    //
    // getPrefix
    //

    private static string getPrefix(GameObject obj) {
      return string.Empty;
    }

    //
    // traceLine
    //

    public static void traceLine(GameObject obj, string format, params object[] arg) {
    }

    //
    // warningLine
    //

    public static void warningLine(GameObject obj, string format, params object[] arg) {
    }

    //
    // infoLine
    //

    public static void infoLine(GameObject obj, string format, params object[] arg) {
#if DEBUG
    debug.infoLine(getPrefix(obj) + " " + format, arg);
#endif
    }

    //
    // errorLine
    //

    public static void errorLine(GameObject obj, string format, params object[] arg) {
#if DEBUG
    debug.errorLine(getPrefix(obj) + " " + format, arg);
#endif
    }

    //
    // traceLine
    //

    public static void traceLine(GameObject obj, string message) {
    }

    //
    // warningLine
    //

    public static void warningLine(GameObject obj, string message) {
    }

    //
    // infoLine
    //

    public static void infoLine(GameObject obj, string message) {
#if DEBUG
    debug.infoLine(getPrefix(obj) + " " + message);
#endif
    }

    //
    // errorLine
    //

    public static void errorLine(GameObject obj, string message) {
#if DEBUG
    debug.errorLine(getPrefix(obj) + " " + message);
#endif
    }

    //
    // gpio
    //

    public static class gpio {

      //
      // getGPOSlotCount
      //

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern static uint getGPOSlotCount();

      //
      // getGPISlotCount
      //

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern static uint getGPISlotCount();

      //
      // get
      //

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern static bool get(uint slot);

      //
      // set
      //

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern static void set(uint slot, bool v);
    }
  }
}
