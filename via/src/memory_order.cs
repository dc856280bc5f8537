/*
 * Names the six orderings accepted by every via.memory_barrier method.
 */
namespace via
{

[via.attribute.NativeType]
public enum memory_order : int
{
relaxed = 0,
consume = 1,
acquire = 2,
release = 3,
acq_rel = 4,
seq_cst = 5,
}
}
