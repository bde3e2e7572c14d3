/*
 * Rescales a value between unit names marked by p, n, µ or m, using picoamps as the common base as
 * its comments state.
 */
using System;

namespace Welravex.RCNet.DecadeElite.Helper
{
  public static class UnitsConverter
  {
    /// <summary>
    /// After lowercasing, each unit is matched by the first of p, n, µ, m that it contains, so the
    /// check order decides names holding several of them. A unit with none of them throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static double Convert(double source, string sourceUnits, string targetUnits)
    {
      sourceUnits = sourceUnits.ToLower();
      targetUnits = targetUnits.ToLower();

      double sourceConvMul = 1;
      // Convert sourceUnits to pA - multiplication factor
      if (sourceUnits.Contains("p")) sourceConvMul = 1;
      else if (sourceUnits.Contains("n")) sourceConvMul = 1000;
      else if (sourceUnits.Contains("µ")) sourceConvMul = 1000000;
      else if (sourceUnits.Contains("m")) sourceConvMul = 1000000000;
      else throw new ArgumentOutOfRangeException("sourceUnits", sourceUnits, "Unknown units value");

      double targetConvMul = 1;
      // Convert pA to targetUnits - division factor
      if (targetUnits.Contains("p")) targetConvMul = 1;
      else if (targetUnits.Contains("n")) targetConvMul = 1000;
      else if (targetUnits.Contains("µ")) targetConvMul = 1000000;
      else if (targetUnits.Contains("m")) targetConvMul = 1000000000;
      else throw new ArgumentOutOfRangeException("targetUnits", targetUnits, "Unknown units value");

      //sourceMultiplier / targetMultiplier = conversion factor
      double conversionFactor = sourceConvMul / targetConvMul;
      // The factor is the source multiplier over the target multiplier: 2 nA to pA is 2 × 1000 / 1
      // = 2000.
      return source * conversionFactor;
    }
  }
}
