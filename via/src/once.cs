/*
 * Holds two state constants: 0 for initial and 2 for done.
 */
namespace via
{

public static class once
{
public const System.Int32 OnceState_Init = 0;
public const System.Int32 OnceState_Done = 2;
}

}
