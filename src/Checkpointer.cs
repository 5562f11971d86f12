using UnityEngine;

public class Checkpointer : MonoBehaviour
{
    Transform[] cp;
    Vector3 cpPosition;
    int lookAtIndex;
    Transform arrow;
    void Start()
    {
        if (GameObject.Find("CheckpointArrow"))
        {
            arrow = GameObject.Find("CheckpointArrow").transform;
        }
        else
        {
            Debug.LogWarning("No Checkpoint Arrow found.");
        }
         
        int i = 0;
        // GetComponentsInChildren includes this transform itself at index 0, so child checkpoints
        // start at index 1 and the checkpoint named "0" is cp[1].
        Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren)
        {
            i++;
        }
        cp = new Transform[i];


        i = 0;
        foreach (Transform child in allChildren)
        {
            cp[i] = child;
            i++;
        }
        Debug.Log(cp.Length);
        InvokeRepeating("PointAt", 0.05f, 0.05f);
    }
    void PointAt()
    {
        if (lookAtIndex < cp.Length && arrow != null)
        {
            // cpPosition is only set by SetLast, so before the first checkpoint the arrow turns
            // toward the world origin.
            Quaternion target = Quaternion.LookRotation(cpPosition - arrow.position);
            arrow.rotation = Quaternion.Slerp(arrow.rotation, target, 5 * Time.deltaTime);
        }
    }
    public void SetLast(int last)
    {
        // Checkpoints are named by their index among the children, so the next one is cp[last + 2].
        lookAtIndex = last + 2;
        if (arrow == null)
            return;
        if (lookAtIndex < cp.Length)
        {
            cpPosition = cp[lookAtIndex].position;
            arrow.gameObject.SetActive(true);
        }
        else
        {
            arrow.gameObject.SetActive(false);
        }
    }
}
