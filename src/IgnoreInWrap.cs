/*
 * Empty marker attribute that can be placed on any program element.
 */
using System;
[AttributeUsage(AttributeTargets.All)]
public class IgnoreInWrap : Attribute
{
    public IgnoreInWrap()
    {
    }
}
