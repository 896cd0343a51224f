/*
 * Converts weeks, days, hours or minutes into minutes, for example 2 days → 2×60×24 = 2880. Any
 * other TimeType value yields null.
 */
namespace Base
{
    public class Converters
    {
        public static int? TimeTypeToMinutes(int amount, TimeType timeType)
        {
            switch (timeType)
            {
                case TimeType.Weeks:
                    return amount * 60 * 24 * 7;

                case TimeType.Days:
                    return amount * 60 * 24;

                case TimeType.Hours:
                    return amount * 60;

                case TimeType.Minutes:
                    return amount;
            }

            return null;
        }
    }
}
