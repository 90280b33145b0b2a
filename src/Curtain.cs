/// <summary>
/// Holds a curtain grid's cell count and cell size together.
/// </summary>
public class Curtain
{
    public float cellSize;
    public int countCell;

    public Curtain (int countCell, float cellSize)
    {
        this.cellSize = cellSize;
        this.countCell = countCell;
    }
}
