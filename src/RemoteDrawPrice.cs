/*
 * Reads the key once, at construction. IsValid stays true only if the key exists and every
 * comma-separated part parses as an invariant-culture integer. A failed part still adds 0, so Data
 * keeps one entry per part. Example: "200,x" gives [200, 0] and IsValid false.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Prize-machine draw prices from remote key "DrawPrices", e.g. "200,300,500".
/// </summary>
public class RemoteDrawPrice
{
    private const string KEY = "DrawPrices";

    public bool IsValid { get; private set; }
    public List<int> Data { get; private set; }

    public RemoteDrawPrice()
    {
        IsValid = RemoteSettings.HasKey(KEY);
        Data = new List<int>();
        foreach (string part in RemoteSettings.GetString(KEY, "").Split(','))
        {
            int price;
            IsValid &= int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out price);
            Data.Add(price);
        }
    }
}
