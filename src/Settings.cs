/*
 * Serializable player settings: the chosen language, with music and sound on by default.
 */
using UnityEngine;

[System.Serializable]
public class Settings
{
    public SystemLanguage language;
    public bool music = true;
    public bool sound = true;
}
