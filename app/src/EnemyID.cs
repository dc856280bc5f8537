/*
 * Enemy identifiers numbered implicitly from zero in declaration order, so Em0000 is 0 and Em9600
 * is 38. Inserting or reordering entries changes the underlying value of every later entry.
 */
namespace app;

public enum EnemyID
{
    Em0000,
    Em0010,
    Em2000,
    Em2100,
    Em3000,
    Em3100,
    Em3200,
    Em3300,
    Em3390,
    Em3400,
    Em3500,
    Em3600,
    Em3700,
    Em4000,
    Em4100,
    Em4200,
    Em5400,
    Em5510,
    Em5520,
    Em5540,
    Em5552,
    Em5570,
    Em6000,
    Em6100,
    Em6200,
    Em8000,
    Em8100,
    Em8500,
    Em8510,
    Em8520,
    Em8530,
    Em8540,
    Em8550,
    Em8900,
    Em8910,
    Em8940,
    Em8950,
    Em9200,
    Em9600
}
