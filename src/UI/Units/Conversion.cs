/*
 * Static conversions between metres and feet or yards, and between Celsius and Fahrenheit or
 * Kelvin. Metres and Celsius are the fixed side of every method, and the integer length overloads
 * compute in float and round to the nearest whole number.
 */
using System;

namespace Hyperion.UI.Units
{
    public static class Conversion
    {
        /// <summary>
        /// Feet and yards per metre; conversions back to metres divide by these instead of
        /// multiplying by a reciprocal.
        /// </summary>
        private const float FEET_PER_METER = 3.2808399f;
        private const float YARDS_PER_METER = 1.0936133f;

        #region Lengths
        /// <summary>
        /// Math.Round rounds halves to even; 100 m gives 328.08399 ft and returns 328.
        /// </summary>
        public static int MetersToFeet(int meters)
        {
            return (int)Math.Round(MetersToFeet((float)meters));
        }

        public static float MetersToFeet(float meters)
        {
            return meters * FEET_PER_METER;
        }

        public static int MetersToYards(int meters)
        {
            return (int)Math.Round(MetersToYards((float)meters));
        }

        public static float MetersToYards(float meters)
        {
            return meters * YARDS_PER_METER;
        }

        /// <summary>
        /// Rounding both ways can drift: 328 ft gives 99.97 m and returns 100, while 1 ft gives
        /// 0.3048 m and returns 0.
        /// </summary>
        public static int FeetToMeters(int feet)
        {
            return (int)Math.Round(feet / FEET_PER_METER);
        }

        public static int YardsToMeters(int yards)
        {
            return (int)Math.Round(yards / YARDS_PER_METER);
        }
        #endregion

        #region Temperatures
        /// <summary>
        /// Example: 100 °C gives 212 °F, and FahrenheitToCelcius(212) gives back 100.
        /// </summary>
        public static float CelciusToFahrenheit(float celcius)
        {
            return celcius * 9f / 5f + 32f;
        }

        public static float CelciusToKelvin(float celcius)
        {
            return celcius + 273.15f;
        }

        public static float FahrenheitToCelcius(float fahrenheit)
        {
            return (fahrenheit - 32f) * 5f / 9f;
        }

        public static float KelvinToCelcius(float kelvin)
        {
            return kelvin - 273.15f;
        }
        #endregion
    }
}
