/*
 * A serializable pair of a SkirtType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class SkirtInfo
{
    public SkirtType skirtType;
    public int price;
}
