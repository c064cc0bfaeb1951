using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// Opens the win panel once every strip is down in its correct order.
/// </summary>
public class LevelCompleteManager : MonoBehaviour
{
    public static LevelCompleteManager instance;
    void Awake()
    {
        if (!instance)
        {
            instance = this;
        }
    }

    public List<int> currentOrder = new List<int>();
    public int rollerCount;

    public void Checking()
    {
        if (currentOrder.Count == rollerCount && currentOrder.SequenceEqual(currentOrder.OrderBy(order => order)))
        {
            CanvasManager.Instance.levelWinPanel.SetActive(true);
        }
    }
}
