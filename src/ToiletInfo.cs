/*
 * A serializable pair of a ToiletType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class ToiletInfo
{
    public ToiletType toiletType;
    public int price;
}
