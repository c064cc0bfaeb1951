/*
 * Holds the level's UI objects behind a static Instance, which the first live copy claims in
 * Awake; ActivateDecorateButton shows the decorate button.
 */
using UnityEngine;
/// <summary>
/// Holds the level's UI.
/// </summary>
public class CanvasManager : MonoBehaviour
{
    public static CanvasManager Instance;
    void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
    }

    public GameObject LevelImage;
    public GameObject Hint;
    public Transform tapToCut;
    public GameObject DecorateButton;
    public GameObject levelWinPanel;

    public void ActivateDecorateButton()
    {
        DecorateButton.SetActive(true);
    }
}
