/*
 * A serializable pair of a HatType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class HatInfo
{
    public HatType hatType;
    public int price;
}
