/*
 * Serializable record of one curtain cell: its position index and whether it has been opened.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class CurtainCell
{
    public bool isOpen;
    public int index;

    public CurtainCell(int index, bool isOpen)
    {
        this.index = index;
        this.isOpen = isOpen;
    }
}
