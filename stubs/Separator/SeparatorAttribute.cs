// Stand-in for the inspector decorator [Separator("title")]: draws a titled line above a field in
// the Unity inspector. Here it only carries its title.
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;

    public SeparatorAttribute(string title)
    {
        this.title = title;
    }
}
