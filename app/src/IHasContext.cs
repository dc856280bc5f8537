/*
 * Hands an untyped context object to the implementer; its type is not checked here.
 */
using System;

namespace app;

public interface IHasContext
{
    void transferContext(Object context);
}
