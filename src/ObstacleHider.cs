/*
 * An empty component: it declares no fields, state or behaviour.
 */
using UnityEngine;

public class ObstacleHider : MonoBehaviour
{
}
