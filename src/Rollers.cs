/*
 * Toggles a bendable roller between rolled and unrolled states on each click by animating the
 * MegaBend gizmo one step per frame. Unrolling registers the roller and its correctOrder with
 * GameManager and LevelCompleteManager before animating. Rolling up unregisters them only after
 * its animation ends. Both then ask the managers to reposition and check the order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Rollers : MonoBehaviour
{
    public int correctOrder;

    public bool rollincustomizedspeed;
    [Range(0.00f, 1.00f)]
    public float rollSpeed;


    private MegaBend bendComp;
    private bool rolledUp = true;
    private MeshCollider meshCollider;
    public float startValue;
    public float EndValue;

    // Start is called before the first frame update
    private void Start()
    {
        if (!rollincustomizedspeed)
        {
            // The speed is added per frame, not scaled by time, so frame rate sets how fast it
            // rolls.
            rollSpeed = 0.15f;
        }
        bendComp = GetComponent<MegaBend>();
        meshCollider = GetComponent<MeshCollider>();
        meshCollider.convex = true;
        GetComponent<MegaModifiers>().recalcCollider = true;

    }

    public IEnumerator RollUp()
    {


        // The loop stops once the value exceeds startValue, for example from 0 at 0.15 with
        // startValue 1 it ends at 1.05 after seven frames.
        while (bendComp.gizmoPos.x <= startValue)
        {
            bendComp.gizmoPos.x += rollSpeed;
            meshCollider.convex = false;
            meshCollider.convex = true;
            yield return null;
        }

        // Because removal waits for the animation, a roll-up that a new tap stops leaves the
        // roller registered.
        if (GameManager.instance.playerInputRoller.Contains(this))
        {
            GameManager.instance.playerInputRoller.Remove(this);
            LevelCompleteManager.instance.currentOrder.Remove(correctOrder);

        }
        GameManager.instance.UpdateRollersPosition();
        LevelCompleteManager.instance.Checking();
    }

    IEnumerator RollDown()
    {

        // The Contains check keeps the list and the order free of duplicates when the roller is
        // tapped repeatedly.
        if (!GameManager.instance.playerInputRoller.Contains(this))
        {
            GameManager.instance.playerInputRoller.Add(this);
            LevelCompleteManager.instance.currentOrder.Add(correctOrder);
        }

        GameManager.instance.UpdateRollersPosition();

        LevelCompleteManager.instance.Checking();



        while (bendComp.gizmoPos.x > EndValue)
        {
            bendComp.gizmoPos.x -= rollSpeed;
            yield return null;
        }
    }

    private void OnMouseDown()
    {
        PerformRollAction();
    }

    public void PerformRollAction()
    {
        // Stopping running rolls first keeps the two loops from moving the gizmo in opposite
        // directions at once.
        StopAllCoroutines();
        if (rolledUp)
        {
            StartCoroutine(RollDown());
            rolledUp = !rolledUp;
            if (Audiomanager.Instance)
            {
                Audiomanager.Instance.PlayJumpSound();
            }

        }

        else if (!rolledUp)
        {
            StartCoroutine(RollUp());
            rolledUp = !rolledUp;
            if (Audiomanager.Instance)
            {
                Audiomanager.Instance.PlayJumpSound();
            }
        }
    }
}
