using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Keeps the rolled-down strips in order and stacks them, the last rolled on top.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    void Awake()
    {
        if (!instance)
        {
            instance = this;
        }
    }

    public List<Rollers> playerInputRoller = new List<Rollers>();
    public float layerHeight;

    public void UpdateRollersPosition()
    {
        for (int i = 0; i < playerInputRoller.Count; i++)
        {
            Vector3 position = playerInputRoller[i].transform.localPosition;
            position.y = i * layerHeight;
            playerInputRoller[i].transform.localPosition = position;
        }
    }
}
