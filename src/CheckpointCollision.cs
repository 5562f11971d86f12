/*
 * Sits on a checkpoint trigger and reports it to the parent Checkpointer when a Car enters. The
 * object's name must parse as an integer, or int.Parse throws.
 */
using UnityEngine;

public class CheckpointCollision : MonoBehaviour {
    Checkpointer cpr;
    void Start()
    {
        cpr = transform.GetComponentInParent<Checkpointer>();
    }
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Car")
        {
            cpr.SetLast(int.Parse(gameObject.name));
            Debug.Log("boom");
        }
    }
}
