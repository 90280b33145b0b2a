/*
 * Serializable progress of one achievement: a progress value and its levels, each flagged as
 * completed and taken.
 */
using System.Collections.Generic;

[System.Serializable]
public class ProgressAcheivement
{
    public int id;
    public int progress;
    public List<PrAchLevel> levels = new List<PrAchLevel>();
}

[System.Serializable]
public class PrAchLevel
{
    public int number;
    public bool isComplited;
    public bool took;
}
