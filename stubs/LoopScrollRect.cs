// Stand-in for LoopScrollRect, the looping scroll list: RefillCells replaces its cells with totalCount clones
// of the cell prefab, named "0", "1", ..., each told its index through ScrollCellIndex.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoopScrollRect : MonoBehaviour
{
    public GameObject prefab;
    public int totalCount;
    public Scrollbar verticalScrollbar;
    List<GameObject> cells = new List<GameObject>();

    public void RefillCells(int offset = 0, bool fillViewRect = false)
    {
        foreach (GameObject old in cells) Destroy(old);
        cells.Clear();
        for (int i = offset; i < totalCount; i++)
        {
            GameObject cell = Instantiate(prefab);
            cells.Add(cell);
            cell.name = i.ToString();
            cell.transform.SetParent(transform);
            cell.SendMessage("ScrollCellIndex", i);
        }
    }
}
