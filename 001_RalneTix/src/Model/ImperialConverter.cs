/*
 * Converts metric values to imperial ones and back. The string overloads accept a comma or a point
 * as decimal separator by swapping commas for points and parsing with the invariant culture. They
 * return the rounded value as text, or "?" when parsing fails; the double overloads skip parsing.
 * Results are formatted with the current culture, so a converted string may carry a comma again.
 */
using System;
using System.Globalization;

namespace RalneTix.Model
{
  #region Public Methods
  public class ImperialConverter
  {
    const string failedChar = "?";

    /// <summary>
    /// Unrounded: "20" becomes 9/5·20 + 32 = 68.
    /// </summary>
    public String ToFahrenheit(String celsius)
    {
      double oldValue;
      if (double.TryParse(celsius.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = (9.0 / 5.0 * oldValue + 32);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    /// <summary>
    /// The comma swap matters because NumberStyles.Any reads a comma as a thousands separator,
    /// which would turn "2,5" into 25; here it becomes 2.5 and converts to 8.2. A string holding
    /// both separators, such as "1,000.5", ends up with two points and returns "?".
    /// </summary>
    public String ToFeetPerSecond(String meterperSecond)
    {
      double oldValue;
      if (double.TryParse(meterperSecond.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 3.280839895, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    public String ToOuncePerCubicInch(String grammPerCubikCentimeter)
    {
      double oldValue;
      if (double.TryParse(grammPerCubikCentimeter.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 0.578037, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    /// <summary>
    /// "40" gives 40 · 0.03937008 = 1.5748, returned as "1.57".
    /// </summary>
    public String ToInch(String milimeter)
    {
      double oldValue;
      if (double.TryParse(milimeter.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 0.03937008, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    public String ToPoundFootSecond(String pascalsecond)
    {
      double oldValue;
      if (double.TryParse(pascalsecond.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 0.67196897514, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    /// <summary>
    /// Uses the factor 368.396, unlike the double overload, which uses 14.503773773; "1" gives
    /// "368.4".
    /// </summary>
    public String ToPoundForcePerSquareInch(String barPerMillimeter)
    {
      double oldValue;
      if (double.TryParse(barPerMillimeter.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 368.396, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    /// <summary>
    /// Rounds to three decimals, where the other conversions round to two.
    /// </summary>
    public String ToSquareFootPerSecond(String squareMilimeterPerSecond)
    {
      double oldValue;
      if (double.TryParse(squareMilimeterPerSecond.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 1.076391041, 3);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    public String ToBritishThermalUnitPerPound(String kilojoulePerKilo)
    {
      double oldValue;
      if (double.TryParse(kilojoulePerKilo.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldValue))
      {
        double newValue = Math.Round(oldValue * 0.429922614, 2);

        return newValue.ToString();
      }
      else
        return failedChar;
    }

    /// <summary>
    /// 62.5 gives 3.814, returned as "3.81".
    /// </summary>
    public String ToCubicInch(Double cubicCentimeter)
    {
      double newValue = Math.Round(cubicCentimeter * 0.06102374, 2);

      return newValue.ToString();
    }

    public String ToFeetPerSecond(Double meterPerSecond)
    {
      double newValue = Math.Round(meterPerSecond * 3.280839895, 2);

      return newValue.ToString();
    }

    public String ToPoundForcePerSquareInch(Double bar)
    {
      double newValue = Math.Round(bar * 14.503773773, 2);

      return newValue.ToString();
    }

    /// <summary>
    /// Returns a number rather than text so callers can keep formatting it: 300 gives 33.72.
    /// </summary>
    public double ToUStons(Double kiloNewton)
    {
      double newValue = Math.Round(kiloNewton * 0.112404471222, 2);

      return newValue;
    }

    /// <summary>
    /// Inverse of ToInch: "1.57" gives 39.88. Returns NaN on a parse failure, so callers need
    /// double.IsNaN rather than a text check.
    /// </summary>
    public double ToMilimeter(String inch)
    {
      Double oldInch;
      if (Double.TryParse(inch.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture,
        out oldInch))
      {
        Double newMilimeter = Math.Round(oldInch / 0.03937008, 2);

        return newMilimeter;
      }
      else
        return Double.NaN;
    }

    public double ToMilimeterDouble(double inch)
    {
      Double newMilimeter = Math.Round(inch / 0.03937008, 2);

      return newMilimeter;
    }

    /// <summary>
    /// Ounces to grams: 1.76 gives 49.9.
    /// </summary>
    public double ToGram(Double ounce)
    {
      double newValue = Math.Round(ounce * 28.349523125, 2);

      return newValue;
    }

    /// <summary>
    /// Divides by the square-inch factor: 10 gives 64.52.
    /// </summary>
    public double ToSquareCentimeter(Double squareInch)
    {
      Double newsquareCm = Math.Round(squareInch / 0.15500031000062, 2);

      return newsquareCm;
    }

    /// <summary>
    /// Rounds to one decimal: 68 gives 20.0.
    /// </summary>
    public double ToCelsius(Double fahrenheit)
    {
      double newValue = Math.Round((fahrenheit - 32) * 5.0 / 9.0, 1);

      return newValue;
    }
  }
  #endregion
}
