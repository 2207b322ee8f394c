/*
 * A serializable pair of a TWallType and its integer price, edited in the inspector.
 */
using System;

[Serializable]
public class TWallInfo
{
    public TWallType wallType;
    public int price;
}
