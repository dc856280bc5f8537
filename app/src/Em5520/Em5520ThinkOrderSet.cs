/*
 * Declares the Em5520 think order, think state and appear set types, each one binding the generic
 * AI set to its own element type.
 */
using System;
using via;
using app.AI;

namespace app.Em5520
{
public class Em5520ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
{
    public Em5520ThinkOrderSet() : base() { }
}

public class Em5520ThinkStateSet : AIThinkStateSet<ThinkState>
{
    public Em5520ThinkStateSet() : base() { }
}

public class Em5520ThinkAppearSet : AIThinkAppearSet<Em5520Order.Appear.Type>
{
    public Em5520ThinkAppearSet() : base() { }
}

}
