/*
 * Drop table identifiers; only a default entry, with value zero, is defined.
 */
namespace app;

public enum DropTableID
{
    DROP_TABLE_DEFAULT = 0
}
