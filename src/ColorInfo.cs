/*
 * A serializable pair of a ColorType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class ColorInfo
{
    public ColorType colorType;
    public int price;
}
