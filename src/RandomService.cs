/*
 * Seeded System.Random wrapper, so equal seeds repeat sequences; every draw is virtual and builds
 * on Next or NextDouble.
 */
using System;
using System.Collections.Generic;

public class RandomService 
{
    readonly Random _random;
    public RandomService(int seed) {
        _random = new Random(seed);
    }

    /// <summary>
    /// Uniform draw in [0,1) below chance: 0.25 is true about a quarter of the time.
    /// </summary>
    public virtual bool Bool(float chance) {
        return Float() < chance;
    }

    public virtual int Int() {
        return _random.Next();
    }

    public virtual int Int(int maxValue) {
        return _random.Next(maxValue);
    }

    public virtual int Int(int minValue, int maxValue) {
        return _random.Next(minValue, maxValue);
    }

    public virtual float Float() {
        return (float) _random.NextDouble();
    }

    public virtual float Float(float minValue, float maxValue) {
        // Scales [0,1) onto the range: Float(2,6) with draw 0.5 gives 4.
        return minValue + (maxValue - minValue) * Float();
    }

    public virtual T Element<T>(IList<T> elements) {
        return elements[Int(0, elements.Count)];
    }
}
