/*
 * A serializable pair of a GlassType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class GlassInfo
{
    public GlassType glassType;
    public int price;
}
