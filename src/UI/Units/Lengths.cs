/*
 * Length units to choose from; Meters is 0 and therefore the default.
 */
namespace Hyperion.UI.Units
{
    public enum Lengths
    {
        Meters,
        Feet,
        Yards
    }
}
