/*
 * Serializable style entry tying a name and a color to game objects marked as image or text, plus
 * a plain Property pair of name and color.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StyleObject
{
    public string name;
    public FieldType type;
    public Color color;
    public List<GameObject> gameObjects;
}

public enum FieldType
{
    Image,
    Text
}

public class Property
{
    public string name;
    public Color color;

    public Property(string name, Color color)
    {
        this.name = name;
        this.color = color;
    }
}
