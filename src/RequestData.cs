/*
 * Serializable wrapper for a list of levels under the Levels key.
 */
using System.Collections.Generic;

[System.Serializable]
public class RequestData
{
    public List<Level> Levels;
}
