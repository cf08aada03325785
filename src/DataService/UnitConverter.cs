/*
 * Converts a value from one unit to another as value * Factor + Offset (for example Celsius to
 * Fahrenheit: factor 1.8, offset 32). Link points to where the conversion is explained.
 */
namespace DataService
{
    public class UnitConverter
    {
        public string Title;
        public string FromUnit;
        public string ToUnit;
        public double Factor;
        public double Offset;
        public string Link;

        public UnitConverter(string title, string fromUnit, string toUnit, double factor, double offset)
        {
            Title = title;
            FromUnit = fromUnit;
            ToUnit = toUnit;
            Factor = factor;
            Offset = offset;
        }

        public double Convert(double value)
        {
            return value * Factor + Offset;
        }
    }
}
