/*
 * Hands an untyped memory object to the implementer through transferMemory.
 */
using System;

namespace app;

public interface IHasMemory
{
    void transferMemory(Object memory);
}
