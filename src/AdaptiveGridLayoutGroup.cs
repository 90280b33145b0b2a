/*
 * Keeps a GridLayoutGroup on this object in proportion to a reference grid. Scale works only in
 * play mode. The first call measures the reference grid's rect against the designed gridSize,
 * multiplies cellSize and the reference grid's spacing by that ratio, and stores the results.
 * Every later call just restores the stored values, so callers can shrink cells for long content
 * without the shrink piling up.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
public class AdaptiveGridLayoutGroup : MonoBehaviour
{
    [SerializeField] private GameObject grid;
    [SerializeField][ShowOnly] private Vector3 gridSize;
    [SerializeField] private GameObject cell;
    [SerializeField][ShowOnly] private Vector3 cellSize;
    [SerializeField] private bool DoScale = true;
    
    private Vector3 defaultCellSize;
    private Vector2 defaultCellSpacing;
    private bool isScale;

    private void OnEnable()
    {
        if(DoScale)
        {
            Scale();
        }
    }

    private void Update()
    {
    }

    public void Scale()
    {
        if(!Application.isPlaying) { return; }

        if (isScale)
        {
            gameObject.GetComponent<GridLayoutGroup>().cellSize = defaultCellSize;
            gameObject.GetComponent<GridLayoutGroup>().spacing = defaultCellSpacing;
            return;
        }

        // For example, a 1080-wide grid designed at 540 gives x = 2, so a cell designed 100 wide
        // becomes 200.
        float x = grid.GetComponent<RectTransform>().rect.width / gridSize.x;
        float y = grid.GetComponent<RectTransform>().rect.height / gridSize.y;

        gameObject.GetComponent<GridLayoutGroup>().cellSize = defaultCellSize = new Vector3(cellSize.x * x, cellSize.y * y);
        gameObject.GetComponent<GridLayoutGroup>().spacing = defaultCellSpacing = new Vector2(grid.GetComponent<GridLayoutGroup>().spacing.x * x, grid.GetComponent<GridLayoutGroup>().spacing.y * y);

        isScale = true;
    }
}
