namespace Hyperion.UI.Units
{
    /// <summary>
    /// Temperature units to choose from; Celcius is 0 and therefore the default.
    /// </summary>
    public enum Temperatures
    {
        Celcius,
        Fahrenheit,
        Kelvin
    }
}
