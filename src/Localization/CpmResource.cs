/*
 * Empty type with no members or behaviour.
 */
namespace Zalvotia.Ics.Cpm.Localization;

public class CpmResource
{
}
