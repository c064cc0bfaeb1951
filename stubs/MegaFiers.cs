// Stand-in for MegaFiers (mesh bending): nothing is bent.
using UnityEngine;

public class MegaModifiers : MonoBehaviour
{
    public bool recalcCollider;
}

public class MegaBend : MonoBehaviour
{
    public Vector3 gizmoPos;
}
