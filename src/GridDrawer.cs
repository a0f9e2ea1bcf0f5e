/*
 * Draws an editor gizmo grid on the XZ plane at y = 0, with gridSize + 1 lines in each direction,
 * spanning from the origin to gridSize * cellSize.
 */
using UnityEngine;

public class GridDrawer : MonoBehaviour
{
    public int gridSize = 10;
    public float cellSize = 1f;
    public Color gridColor = Color.gray;

    private void OnDrawGizmos()
    {
        Gizmos.color = gridColor;
        for (int i = 0; i <= gridSize; i++)
        {
            Gizmos.DrawLine(new Vector3(i * cellSize, 0, 0), new Vector3(i * cellSize, 0, gridSize * cellSize));
            Gizmos.DrawLine(new Vector3(0, 0, i * cellSize), new Vector3(gridSize * cellSize, 0, i * cellSize));
        }
    }
}
