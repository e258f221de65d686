using UnityEngine;

/// <summary>
/// Picks an index at random, each with the chance of its rate among the rates given.
/// </summary>
public class RandomRate
{
    public int RandomItem(params float[] rates)
    {
        float total = 0f;
        foreach (float rate in rates)
        {
            total += rate;
        }
        float pick = Random.value * total;
        for (int i = 0; i < rates.Length - 1; i++)
        {
            if (pick < rates[i])
            {
                return i;
            }
            pick -= rates[i];
        }
        return rates.Length - 1;
    }
}
