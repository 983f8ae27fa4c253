/*
 * Component kinds for an order line; Chip is the only member, with underlying value 0.
 */
namespace Zalvotia.Ics.Cpm.Enums;

public enum CpmComponentType
{
    Chip
}
