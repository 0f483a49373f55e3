/*
 * Starts the object at Waypoint[WaypointIndex] and moves it toward each waypoint in turn at
 * MoveSpeed units per second. After the last waypoint it wraps back to the first.
 */
using UnityEngine;

public class sawAI : MonoBehaviour
{
    [SerializeField] private Transform[] Waypoint ;
    [SerializeField] private float MoveSpeed ;
    public int WaypointIndex ;
    void Start()
    {
        transform.position = Waypoint[WaypointIndex].transform.position;
    }

    void Update()
    {
        Move();
    }
    public void Move()
    {
        transform.position = Vector2.MoveTowards(transform.position, Waypoint[WaypointIndex].transform.position, MoveSpeed *Time.deltaTime);

        if (transform.position == Waypoint[WaypointIndex].transform.position)
        {
            WaypointIndex += 1;
        }
        // Example: with three waypoints, reaching index 2 advances WaypointIndex to 3, which
        // equals Length, so it resets to 0.
        if (WaypointIndex == Waypoint.Length)
        {
            WaypointIndex = 0;
        }
    }
    
}
